// Stand-in for DOTween's DOTween class: keeps the running tweens and steps them each frame from a
// hidden, kept "[DOTween]" object; Clear kills them all without completing them.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static GameObject runner;

        public static void Clear(bool destroy = false)
        {
            tweens.Clear();
            if (destroy && runner != null) Object.Destroy(runner);
        }

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(runner);
                runner.AddComponent<Runner>();
            }
            tweens.Add(t);
        }

        sealed class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in tweens.ToArray())
                    if (tweens.Contains(t) && !t.Step(Time.deltaTime)) tweens.Remove(t);
            }
        }
    }
}
