// Small replacement for the Echo effects package, written from the demo scripts that call it: the
// effect events. Each event runs every frame on its own timeline (a start delay, then its duration)
// and sets values on the object's material or transform; it draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EchoFXEvent
{
	static readonly List<EchoFXEvent> running = new List<EchoFXEvent>();
	static EchoFXRunner runner;

	float delay, duration, elapsed;
	bool started;
	Action onStart;
	Action<bool> onDone;
	Action<float> step;

	public EchoFilter filter;
	public float filterAmount, filterTime;

	// The frame animation: position, rate, the rate it eases to, and how fast it eases.
	float frame, rate, targetRate, damp;
	EchoGameObject cells;
	int firstFrame, frameCount;

	bool mainTexST;
	Vector4 scrolled;

	/// <summary>A new event that calls step with its progress (0 to 1; 0 for one that never ends) each frame it runs.</summary>
	static EchoFXEvent Run(float duration, Action<float> step)
	{
		if (runner == null)
		{
			// The runner went with the last scene, and so did the objects of its events.
			running.Clear();
			runner = new GameObject("EchoFX").AddComponent<EchoFXRunner>();
		}
		var e = new EchoFXEvent { duration = duration, step = step };
		running.Add(e);
		return e;
	}

	internal static void StepAll()
	{
		foreach (EchoFXEvent e in running.ToArray())
			e.Step();
	}

	void Step()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started)
		{
			started = true;
			if (onStart != null) onStart();
		}
		bool done = elapsed - delay >= duration;
		step(duration == float.PositiveInfinity ? 0 : Mathf.Clamp01((elapsed - delay) / duration));
		if (!done) return;
		running.Remove(this);
		if (onDone != null) onDone(true);
	}

	public void StartDelay(float seconds) { delay = seconds; }
	public void SetEventStart(Action callback) { onStart = callback; }
	public void SetEventDone(Action<bool> callback) { onDone = callback; }

	public void AddFilter(EchoFilter filter, float amount, float time)
	{
		this.filter = filter;
		filterAmount = amount;
		filterTime = time;
	}

	public void UVSetSpeed(float framesPerSecond) { targetRate = framesPerSecond; if (damp <= 0) rate = framesPerSecond; }
	public void UVSetDamp(float damping) { damp = damping; }

	/// <summary>Steps through frameCount frames from firstFrame at a rate in frames a second; a negative rate runs backwards.</summary>
	public static EchoFXEvent CellAnimate_UVSet(EchoGameObject obj, int firstFrame, int frameCount, float framesPerSecond)
	{
		EchoFXEvent e = null;
		e = Run(float.PositiveInfinity, p => e.Animate(null));
		e.cells = obj;
		e.firstFrame = firstFrame;
		e.frameCount = frameCount;
		e.rate = e.targetRate = framesPerSecond;
		return e;
	}

	/// <summary>As CellAnimate_UVSet on a grid it makes, blending each frame into the next (the material's _Blend).</summary>
	public static EchoFXEvent CellAnimateBlend_echoUV(EchoGameObject obj, float cellWidth, float cellHeight, int columns, int firstFrame, int frameCount, float framesPerSecond)
	{
		obj.UVSetMake(cellWidth, cellHeight, columns, frameCount);
		EchoFXEvent e = CellAnimate_UVSet(obj, firstFrame, frameCount, framesPerSecond);
		e.step = p => e.Animate("_Blend");
		return e;
	}

	void Animate(string blendName)
	{
		if (damp > 0) rate += (targetRate - rate) * Mathf.Clamp01(Time.deltaTime * damp);
		frame = ((frame + rate * Time.deltaTime) % frameCount + frameCount) % frameCount;
		cells.UVSet(firstFrame + (int)frame);
		if (blendName != null) cells.renderer.material.SetFloat(blendName, frame - (int)frame);
	}

	/// <summary>Moves the material's _echoUV (or, with Use_MainTex_ST, the main texture's tiling and offset) by speeds a second.</summary>
	public static EchoFXEvent Scroll_echoUV(EchoGameObject obj, Vector4 speeds)
	{
		EchoFXEvent e = null;
		e = Run(float.PositiveInfinity, p =>
		{
			Material m = obj.renderer.material;
			e.scrolled = e.scrolled + speeds * Time.deltaTime;
			if (!e.mainTexST)
			{
				m.SetVector("_echoUV", e.scrolled);
				return;
			}
			m.mainTextureScale = new Vector2(1 + e.scrolled.x, 1 + e.scrolled.y);
			m.mainTextureOffset = new Vector2(e.scrolled.z, e.scrolled.w);
		});
		return e;
	}

	public void Use_MainTex_ST() { mainTexST = true; }

	/// <summary>Noise on the material's _echoRandom for the duration, back to 0 at the end.</summary>
	public static EchoFXEvent Random_echoUV(EchoGameObject obj, float duration)
	{
		return Run(duration, p => obj.renderer.material.SetFloat("_echoRandom", p < 1 ? UnityEngine.Random.Range(0f, 1f) : 0));
	}

	/// <summary>Flashes hit slot hitId (_ShieldHit0-3): the hit direction, with a strength fading from high to low.</summary>
	public static EchoFXEvent ShieldHit_echoShader(EchoGameObject obj, int hitId, Vector3 direction, float low, float high, float duration)
	{
		Vector3 d = direction.normalized;
		return Run(duration, p => obj.renderer.material.SetVector("_ShieldHit" + hitId, new Vector4(d.x, d.y, d.z, Mathf.Lerp(high, low, p))));
	}

	/// <summary>Takes the material's _ShieldDown from 0 to level over the duration.</summary>
	public static EchoFXEvent ShieldDown_echoShader(EchoGameObject obj, float level, float duration)
	{
		return Run(duration, p => obj.renderer.material.SetFloat("_ShieldDown", level * p));
	}

	/// <summary>Takes the material's _Dissolve from one value to another over the duration.</summary>
	public static EchoFXEvent Dissolve_echoShader(EchoGameObject obj, float from, float to, float duration)
	{
		return Run(duration, p => obj.renderer.material.SetFloat("_Dissolve", Mathf.Lerp(from, to, p)));
	}

	/// <summary>Moves the transform by a random offset up to amount each frame, and back where it was at the end.</summary>
	public static EchoFXEvent ShakeGameObject(Transform target, float amount, float duration)
	{
		Vector3 offset = Vector3.zero;
		return Run(duration, p =>
		{
			target.position -= offset;
			offset = p < 1 ? new Vector3(UnityEngine.Random.Range(-amount, amount), UnityEngine.Random.Range(-amount, amount), 0) : Vector3.zero;
			target.position += offset;
		});
	}
}

/// <summary>Steps the running effect events once a frame.</summary>
public class EchoFXRunner : MonoBehaviour
{
	public void Update() { EchoFXEvent.StepAll(); }
}
