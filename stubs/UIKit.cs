// Stand-in for the UI kit the game's screens are built with: widgets that hold what the screens
// show, and tweens that move a value to a target over seconds of unscaled time.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width;

    public int height;

    public Color color = new Color(1f, 1f, 1f, 1f);

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
}

/// <summary>
/// Runs from the present value to the target over its duration of unscaled time, so it still runs
/// while timeScale is 0.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    private float duration;

    private float elapsed;

    private bool running;

    protected UIWidget widget
    {
        get { return GetComponent<UIWidget>(); }
    }

    protected static T Play<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.running = true;
        return tween;
    }

    protected abstract void Apply(float factor);

    private void Update()
    {
        if (!running)
        {
            return;
        }
        elapsed += Time.unscaledDeltaTime;
        running = elapsed < duration;
        Apply(running ? elapsed / duration : 1f);
    }
}

public class TweenScale : UITweener
{
    private Vector3 from;

    private Vector3 to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Play<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }

    protected override void Apply(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }
}

/// <summary>
/// Lands on the object's widget colour, or on its own value where the object has no widget.
/// </summary>
public class TweenColor : UITweener
{
    public Color value = new Color(1f, 1f, 1f, 1f);

    private Color from;

    private Color to;

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = Play<TweenColor>(go, duration);
        tween.from = tween.widget ? tween.widget.color : tween.value;
        tween.to = color;
        return tween;
    }

    protected override void Apply(float factor)
    {
        value = Color.Lerp(from, to, factor);
        if (widget)
        {
            widget.color = value;
        }
    }
}

/// <summary>
/// Lands on the object's widget alpha, or on its own value where the object (a panel) has no
/// widget.
/// </summary>
public class TweenAlpha : UITweener
{
    public float value = 1f;

    private float from;

    private float to;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Play<TweenAlpha>(go, duration);
        tween.from = tween.widget ? tween.widget.alpha : tween.value;
        tween.to = alpha;
        return tween;
    }

    protected override void Apply(float factor)
    {
        value = from + (to - from) * factor;
        if (widget)
        {
            widget.alpha = value;
        }
    }
}
