// Stand-in for DOTween (DG.Tweening): only the calls these scripts make. Tweens run on game time,
// advanced by PlayerLoop.RunFrame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum Ease
{
    Unset,
    OutCirc
}

public class Tweener(Transform target, Vector3 to, float duration)
{
    static readonly List<Tweener> running = new List<Tweener>();

    private readonly Vector3 _from = target.position;
    private float _elapsed;
    private Ease _ease;
    private Action _onComplete;

    internal Tweener Run()
    {
        running.Add(this);
        return this;
    }

    public Tweener SetEase(Ease ease)
    {
        _ease = ease;
        return this;
    }

    /// <summary>
    /// Nothing here can replay a tween, so a finished one is always let go.
    /// </summary>
    public Tweener SetAutoKill(bool autoKill) => this;

    public Tweener OnComplete(Action action)
    {
        _onComplete = action;
        return this;
    }

    internal static void Step(float deltaTime)
    {
        foreach (Tweener t in running.ToArray())
            t.Advance(deltaTime);
    }

    /// <summary>
    /// Moves the target on; at the end it calls OnComplete once.
    /// </summary>
    void Advance(float deltaTime)
    {
        _elapsed = Math.Min(_elapsed + deltaTime, duration);
        float k = _elapsed / duration;
        if (_ease == Ease.OutCirc)
            k = MathF.Sqrt(1 - (k - 1) * (k - 1));
        target.position = _from + (to - _from) * k;
        if (_elapsed >= duration)
        {
            running.Remove(this);
            _onComplete?.Invoke();
        }
    }
}

public static class ShortcutExtensions
{
    public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) => new Tweener(target, endValue, duration).Run();
}
