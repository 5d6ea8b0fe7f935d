// Stand-in for the HOTween tweening library: moves one field or property over game time, frame by frame.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum LoopType { Restart, Yoyo }

	public enum EaseType { EaseOutElastic }

	public class TweenParms
	{
		internal string property;
		internal object endValue;
		internal int loops = 1;
		internal LoopType loopType;
		internal Action onUpdate, onComplete;

		public TweenParms Prop(string name, object value) { property = name; endValue = value; return this; }
		public TweenParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
		/// <summary>Accepted; every tween here is linear.</summary>
		public TweenParms Ease(EaseType ease, float amplitude) => this;
		public TweenParms OnUpdate(Action action) { onUpdate = action; return this; }
		public TweenParms OnComplete(Action action) { onComplete = action; return this; }
	}

	public static class HOTween
	{
		static MonoBehaviour runner;

		public static void To(object target, float duration, TweenParms parms)
		{
			if (runner == null || !GameObject.All.Contains(runner.gameObject)) runner = new GameObject("HOTween").AddComponent<MonoBehaviour>();
			runner.StartCoroutine(Run(target, duration, parms));
		}

		static IEnumerator Run(object target, float duration, TweenParms p)
		{
			FieldInfo field = target.GetType().GetField(p.property);
			PropertyInfo property = target.GetType().GetProperty(p.property);
			object from = field != null ? field.GetValue(target) : property.GetValue(target);
			for (int loop = 0; loop < p.loops; loop++)
			{
				float start = Time.time, k = 0;
				while (k < 1)
				{
					yield return null;
					k = Math.Min((Time.time - start) / duration, 1);
					object value = Lerp(from, p.endValue, p.loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - k : k);
					if (field != null) field.SetValue(target, value);
					else property.SetValue(target, value);
					p.onUpdate?.Invoke();
				}
			}
			p.onComplete?.Invoke();
		}

		static object Lerp(object from, object to, float k)
		{
			if (from is Vector3 v) return v + ((Vector3)to - v) * k;
			if (from is int i) return (int)(i + ((int)to - i) * k);
			return (float)from + ((float)to - (float)from) * k;
		}
	}
}
