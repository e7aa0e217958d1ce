/*
 * Follows the same pattern as the Apple class, with its own blob, index array and key. Data hands
 * these fields to the shared decoding call and returns its output, or returns null when
 * IsPopulated is false.
 */
namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        private static byte[] data = System.Convert.FromBase64String("7unnMArh5tLG0bWPU//G6cmLoWs+itwin01OTDiyZH7lBm+D7SHSFUs6hjbry0RV9VBvFlIKfy5fpfkBrhyfvK6TmJe0GNYYaZOfn5+bnp3JA6R2zs8y4wCQHr0epb7mZtiZ3vPLJGjeGu5y30J2Pw1y6fFRAuMfHgxObimHfQJ8+J6T0iqvv31l3RRS/MTDjgSvScYvfOqgrn841BEkTEFLN/6L86+Cx9upQt9lzshCVIC4WRU16W1ayEYwhezm1yiWMds87f2YZxB6Wzd9lfAu0NKcUWuJbg0UiYUeNfXJA9xKrUU8bjlceLU7lkUaOG9KT+QjQfRHM6T/XCgd+RuaZ/0cn5GerhyflJwcn5+eQL4cBfRqvU+bUnYF8ifES5ydn56f");
        private static int[] order = new int[] { 10,9,5,10,13,7,6,12,12,10,13,11,12,13,14 };
        private static int key = 158;

        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	if (IsPopulated == false)
        		return null;
            // This class stores no result, so the decoding call runs on every invocation of Data.
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
