/*
 * Holds a fixed byte blob, an index array and an integer key as static fields, and exposes them
 * only through Data, which passes all three to a shared decoding call and returns its result. The
 * blob is parsed from Base64 once, when the class is first used, and every call to Data works from
 * that same array. IsPopulated lets callers check whether there is content before asking for it.
 */
namespace UnityEngine.Purchasing.Security {
    public class AppleTangle
    {
        /// <summary>
        /// Parsed from Base64 during static initialization, so a malformed string would make the
        /// type initializer throw on first use of the class.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("wsfERcbIx/dFxs3FRcbGxyNWbs7y9fbz9/TxndDK9PL39ff+9fbz9/Txnfel9sz3zsHEksPB1MWSlPbUoEjPc+cwDGvr56i3cfjG90twhAhw3HpUhePV7QDI2nGKW5mkD4xH0EzeThk+jKsywGzl98Uv3/k/l84UeTO0XCkVo8gMvojzH2X5Pr84rA/R99PBxJLDxNTKhre3q6Lnlaios8H3yMHEktrUxsY4w8L3xMbGOPfa99bBxJLDzdTNhre3q6Lnjqmk6fawsOmmt7eroumkqKropre3q6KkpuvnpKK1s66hrqSms6Lnt6irrqS+dvefK53D9UuvdEjaGaK0OKCZonuzrqGupKazouelvuemqb7nt6a1s733Rcax98nBxJLayMbGOMPDxMXGbxu55fIN4hIeyBGsE2Xj5NYwZmtItEanAdyczuhVdT+Djzen/1nSMueooeezr6Lns6+iqeemt7errqSm90XDfPdFxGRnxMXGxcXGxffKwc61pqSzrqSi57SzprOiqqKps7Tp98ha+jTsju/dDzkJcn7JHpnbEQz656apo+ekorWzrqGupKazrqip57fh9+PBxJLDzNTahre3q6LnhKK1s6Py5NKM0p7adFMwMVtZCJd9Bp+Xt6ui55WoqLPnhIb32dDK9/H38/WOH7FY9NOiZrBTDurFxMbHxmRFxreroueEorWzrqGupKazrqip54ayUlm9y2OATJwT0fD0DAPIignTrhZy/WozyMnHVcx25tHpsxL7yhyl0e1Bj0EwysbGwsLH96X2zPfOwcSS4yUsFnC3GMiCJuANNqq/KiBy0NCCudiLrJdRhk4Ds6XM10SGQPRNRsHEktrJw9HD0+wXroBTsc45M6xK6YdhMICKuM+Z99jBxJLa5MPf99HPmfdFxtbBxJLa58NFxs/3RcbD90XGx8HO7UGPQTCko8LG90Y19+3Bpaui57SzpqmjprWj57Oitaq056a+56a0tLKqorTnpqSkorezpqmkoueEhvdFxuX3ysHO7UGPQTDKxsbGB6T0sDD9wOuRLB3I5skdfbTeiHIe8bgGQJIeYF5+9YU8HxK2WblmlQ7etTKayRK4mFw14sR9kkiKmso2wCu6/kRMlOcU/wN2eF2Izaw47DvDwdTFkpT21PfWwcSSw83UzYa3t55gws670IeR1tmzFHBM5PyAZBKo+uGg5030rTDKRQgZLGToPpStnKNsZLZVgJSSBmjohnQ/PCS3CiFki7iGb18+Fg2hW+Os1hdkfCPc7QTY2FYc2YCXLMIqmb5D6izxZZCLkivo90YEwc/swcbCwsDFxfdGcd1GdKui546ppOn24ffjwcSSw8zU2oa38V6L6r9wKktcGzSwXDWxFbD3iAbYQkRC3F76gPA1blyHSesTdlfVH8rBzu1Bj0EwysbGwsLHxEXGxsebqaPnpKipo66zrqiptOeooeeytKKzr6i1rrO+9tH308HEksPE1MqGt5Wiq66mqaSi56ip57OvrrTnpKK1z+zBxsLCwMXG0dmvs7O3tP3o6LCuoa6kprOuqKnnhrKzr6i1rrO+9kfT7BeugFOxzjkzrErph2EwgIq4l21NEh0jOxfOwPB3srLm");
        private static int[] order = new int[] { 14,7,8,21,59,16,50,12,29,9,36,44,26,39,28,54,55,41,28,46,22,45,36,36,50,27,59,28,36,59,53,36,53,36,36,36,42,40,39,57,58,46,51,59,52,56,50,50,54,58,56,54,58,56,59,55,57,59,58,59,60 };
        private static int key = 199;

        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	// Returns null when IsPopulated is false, so callers of Data must be ready for a null
        	// result.
        	if (IsPopulated == false)
        		return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
