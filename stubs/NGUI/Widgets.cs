// Stand-in for NGUI's widgets and panels (UIRect, UIWidget, UISprite, UITexture, UILabel,
// UIPanel); NGUI itself is absent. Nothing is drawn: each widget keeps the state the game sets
// (in serialized fields, as NGUI's, so Instantiate copies it).
using UnityEngine;

/// <summary>Base of widgets and panels: something with an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

/// <summary>A drawn element: colour (its alpha included) and depth.</summary>
public class UIWidget : UIRect
{
    [SerializeField] private Color mColor = Color.white;
    [SerializeField] private int mDepth = 0;

    public Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int depth { get { return mDepth; } set { mDepth = value; } }
}

/// <summary>A sprite of an atlas, named by spriteName, that can be partly filled.</summary>
public class UISprite : UIWidget
{
    [SerializeField] private float mFillAmount = 1f;
    [SerializeField] private string mSpriteName;

    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

/// <summary>A widget showing a texture.</summary>
public class UITexture : UIWidget
{
    [SerializeField] private Texture2D mTexture;

    public Texture2D mainTexture { get { return mTexture; } set { mTexture = value; } }
}

/// <summary>A text widget.</summary>
public class UILabel : UIWidget
{
    [SerializeField] private string mText = "";
    [SerializeField] private Color mEffectColor = Color.black;

    public string text { get { return mText; } set { mText = value; } }

    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
}

/// <summary>A panel: depth among panels, alpha of its widgets, clipping offset.</summary>
public class UIPanel : UIRect
{
    [SerializeField] private float mAlpha = 1f;
    [SerializeField] private int mDepth = 0;
    [SerializeField] private Vector2 mClipOffset;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    public int depth { get { return mDepth; } set { mDepth = value; } }

    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
}
