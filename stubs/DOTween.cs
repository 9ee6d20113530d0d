// Stand-in for DOTween: the linear move that the game uses.

namespace DG.Tweening;

public enum Ease { Linear }

public static class ShortcutExtensions
{
    /// <summary>
    /// Ignores the ease and always moves linearly, unlike DOTween, where SetEase changes the curve.
    /// </summary>
    public static Tweener DOMoveX(this Transform target, float x, float duration)
    {
        var tween = new Tweener();
        Engine.Run(Move());
        return tween;

        IEnumerator Move()
        {
            for (float from = target.position.x, t = 0; t < duration; tween.onUpdate?.Invoke())
            {
                yield return null;
                target.position.x = from + (x - from) * Math.Min((t += Engine.frame) / duration, 1);
            }
            tween.onComplete?.Invoke();
        }
    }
}

public class Tweener
{
    internal Action onUpdate, onComplete;
    public Tweener SetEase(Ease ease) => this;
    public Tweener OnUpdate(Action action) { onUpdate = action; return this; }
    public Tweener OnComplete(Action action) { onComplete = action; return this; }
}
