// Stand-in for DOTween's shortcut extensions on Transform (DG.Tweening): DOLocalMove,
// DOLocalMoveX/Y, DOLocalRotate and DOScale start a tween from the value the transform holds when
// the tween first runs to the value given. DOLocalMoveX/Y change that one axis only.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () => start = target.localPosition, t =>
            {
                Vector3 v = Vector3.LerpUnclamped(start, endValue, t);
                target.localPosition = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
            }));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(target, duration, () => start = target.localPosition.x, t =>
            {
                Vector3 p = target.localPosition;
                p.x = Snap(Mathf.LerpUnclamped(start, endValue, t), snapping);
                target.localPosition = p;
            }));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(target, duration, () => start = target.localPosition.y, t =>
            {
                Vector3 p = target.localPosition;
                p.y = Snap(Mathf.LerpUnclamped(start, endValue, t), snapping);
                target.localPosition = p;
            }));
        }

        // The Euler angles go from the start ones to endValue, each on its own.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () => start = target.localEulerAngles,
                t => target.localEulerAngles = Vector3.LerpUnclamped(start, endValue, t)));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.one;
            return DOTween.Add(new Tweener(target, duration, () => start = target.localScale,
                t => target.localScale = Vector3.LerpUnclamped(start, endValue, t)));
        }

        static float Snap(float v, bool snapping) { return snapping ? Mathf.Round(v) : v; }
    }
}
