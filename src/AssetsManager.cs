using UnityEngine;
using System;
using System.IO;

public class AssetsManager : SingerObject<AssetsManager>
{
    public T Load<T>(string path, bool getClone = false) where T : UnityEngine.Object
    {
        T obj = Resources.Load<T>(path);

        if (obj == null)
        {
            obj = LoadAb<T>(path);
        }

        if (obj == null)
        {
            return default(T);
        }

        if (getClone)
        {
            obj = UnityEngine.Object.Instantiate(obj);
        }

        return obj;
    }

    public string LoadText(string path, string defaultValue = null)
    {
        TextAsset txt = Load<TextAsset>(path);
        if (txt != null)
        {
            return txt.text;
        }
        return defaultValue;
    }

    public void GC()
    {
        // 清除没有使用的资源，顺便解除内存占用中的资源
        Resources.UnloadUnusedAssets();
    }

	private T LoadAb<T>(string path) where T : UnityEngine.Object
	{
        AssetBundle assetBundle = AssetBundle.LoadFromFile(string.Format("{0}/resources/{1}", Application.persistentDataPath, path));

#if (UNITY_EDITOR && (UNITY_ANDROID || UNITY_IOS))
		assetBundle = AssetBundle.LoadFromFile(string.Format("{0}/resources/{1}",Application.streamingAssetsPath, path));
#endif
        if (assetBundle != null)
        {
            T asset = assetBundle.LoadAsset<T>(System.IO.Path.GetFileName(path));
            // The asset stays loaded; the bundle is let go so that it can be loaded again.
            assetBundle.Unload(false);
            return asset;
        }
        return null;
	}


}
