// Stand-in for GoKit, the tween library: tweens move a transform over time, end on the end value and
// then call onComplete; a wait is a tween with nothing to move. EngineHost.Frame runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GoEaseType { Linear, BackIn, BackOut, SineOut, SineInOut, CircIn }

public enum GoLoopType { RestartFromBeginning, PingPong }

public enum GoLookAtType { None, NextPathNode }

/// <summary>A path through the points, straight from one to the next.</summary>
public class GoSpline
{
	List<Vector3> points;

	public GoSpline(List<Vector3> points)
	{
		this.points = points;
	}

	public Vector3 GetPoint(float t)
	{
		float along = t * (points.Count - 1);
		int i = Math.Max(0, Math.Min((int)along, points.Count - 2));
		return Vector3.LerpUnclamped(points[i], points[i + 1], along - i);
	}
}

public class GoTweenConfig
{
	internal Vector3? scaleTo, positionTo;
	internal bool scaleIsRelative, positionIsRelative;
	internal GoSpline path;
	internal GoEaseType easeType;
	internal int iterations = 1;
	internal GoLoopType loopType;
	internal Action<AbstractGoTween> onCompleteHandler;

	public GoTweenConfig scale(float endValue, bool isRelative = false)
	{
		scaleTo = new Vector3(endValue, endValue, endValue);
		scaleIsRelative = isRelative;
		return this;
	}

	public GoTweenConfig position(Vector3 endValue, bool isRelative = false)
	{
		positionTo = endValue;
		positionIsRelative = isRelative;
		return this;
	}

	public GoTweenConfig positionPath(GoSpline path, bool isRelative, GoLookAtType lookAtType)
	{
		this.path = path;
		positionIsRelative = isRelative;
		return this;
	}

	public GoTweenConfig setEaseType(GoEaseType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	/// <summary>Tweens here always run from the current value to the end value.</summary>
	public GoTweenConfig setIsTo()
	{
		return this;
	}

	public GoTweenConfig setIterations(int iterations, GoLoopType loopType)
	{
		this.iterations = iterations;
		this.loopType = loopType;
		return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
	{
		onCompleteHandler = onComplete;
		return this;
	}
}

public class AbstractGoTween
{
	public object target;
	public bool autoRemoveOnComplete = true;
	internal bool isComplete;
	internal float duration, elapsed;
	internal GoTweenConfig config;
	Vector3 startScale, startPosition;

	internal void Update(float deltaTime)
	{
		Transform transform = target as Transform;
		if (elapsed == 0 && transform != null) {
			startScale = transform.localScale;
			startPosition = transform.position;
		}
		float total = duration * config.iterations;
		elapsed = Math.Min(elapsed + deltaTime, total);
		isComplete = elapsed >= total;
		float progress = duration > 0 ? elapsed / duration : config.iterations;
		int iteration = Math.Min((int)progress, config.iterations - 1);
		float t = progress - iteration;
		if (config.loopType == GoLoopType.PingPong && iteration % 2 == 1) t = 1 - t;
		if (transform != null) Apply(transform, isComplete ? t : Ease(config.easeType, t));
		if (isComplete && config.onCompleteHandler != null) config.onCompleteHandler(this);
	}

	void Apply(Transform transform, float t)
	{
		if (config.scaleTo.HasValue) {
			transform.localScale = Vector3.LerpUnclamped(startScale, config.scaleTo.Value + (config.scaleIsRelative ? startScale : Vector3.zero), t);
		}
		if (config.positionTo.HasValue) {
			transform.position = Vector3.LerpUnclamped(startPosition, config.positionTo.Value + (config.positionIsRelative ? startPosition : Vector3.zero), t);
		}
		if (config.path != null) {
			transform.position = config.path.GetPoint(t) + (config.positionIsRelative ? startPosition : Vector3.zero);
		}
	}

	static float Ease(GoEaseType easeType, float t)
	{
		const float s = 1.70158f;
		switch (easeType) {
		case GoEaseType.BackIn:
			return t * t * ((s + 1) * t - s);
		case GoEaseType.BackOut:
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		case GoEaseType.SineOut:
			return (float)Math.Sin(t * Math.PI / 2);
		case GoEaseType.SineInOut:
			return (float)(1 - Math.Cos(t * Math.PI)) / 2;
		case GoEaseType.CircIn:
			return 1 - (float)Math.Sqrt(1 - t * t);
		default:
			return t;
		}
	}
}

public class GoTween : AbstractGoTween
{
	public GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
	}
}

public static class Go
{
	static List<AbstractGoTween> tweens = new List<AbstractGoTween>();

	public static void to(Transform target, float duration, GoTweenConfig config)
	{
		addTween(new GoTween(target, duration, config));
	}

	/// <summary>Calls onComplete once the seconds have passed; the owner may be any object.</summary>
	public static void Wait(object owner, float seconds, Action<AbstractGoTween> onComplete)
	{
		addTween(new GoTween(owner, seconds, new GoTweenConfig().onComplete(onComplete)));
	}

	public static void addTween(AbstractGoTween tween)
	{
		tweens.Add(tween);
	}

	/// <summary>Runs by EngineHost.Frame; tweens of destroyed objects are dropped.</summary>
	internal static void Update(float deltaTime)
	{
		foreach (AbstractGoTween tween in tweens.ToList()) {
			Component component = tween.target as Component;
			if (tween.isComplete || component != null && component.gameObject.destroyed) {
				if (tween.autoRemoveOnComplete || !tween.isComplete) tweens.Remove(tween);
				continue;
			}
			tween.Update(deltaTime);
			if (tween.isComplete && tween.autoRemoveOnComplete) tweens.Remove(tween);
		}
	}
}
