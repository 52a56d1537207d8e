// Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UI2DSprite, UILabel, UIDrawCall): plain state, nothing drawn.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public float alpha { get; set; } = 1f;
}

public class UIWidget : UIRect
{
    public enum Pivot
    {
        Center,
        Bottom
    }

    public Color color { get; set; } = Color.white;
    public Pivot pivot { get; set; } = Pivot.Center;
    public int width { get; set; } = 100;
    public int depth { get; set; }

    // NGUI gives a widget its draw call when it renders; here nothing renders, so it stays null unless set.
    public UIDrawCall drawCall { get; set; }

    public void MakePixelPerfect()
    {
    }
}

public class UIDrawCall
{
    public int renderQueue { get; set; }
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount { get; set; } = 1f;
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
}

public class UI2DSprite : UIBasicSprite
{
}

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ResizeFreely,
        ResizeHeight
    }

    public string text { get; set; } = "";
    public Color gradientTop { get; set; } = Color.white;
    public Color gradientBottom { get; set; } = Color.white;
    public Color effectColor { get; set; }
    public Overflow overflowMethod { get; set; }

    public void ProcessText()
    {
    }
}
