// Stand-in for NGUI's UISprite: a widget showing an image, filled by a fraction.
public class UISprite : UIWidget
{
    public float fillAmount = 1f;
}
