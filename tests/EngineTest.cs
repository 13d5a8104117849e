using UnityEngine;
using Xunit;
using static Program;

// The engine stand-in holds static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and builds its scene as the engine would join it.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		EngineHost.Reset();
	}

	protected static float Alpha(GameObject go) => go.GetComponent<UIWidget>() ? go.GetComponent<UIWidget>().alpha : go.GetComponent<TweenAlpha>().value;

	protected static void Frame() => EngineHost.Frame(0.05f);

	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected static void Set(string key, int value) => PlayerPrefs.SetInt(key, value);

	protected static void Run(float seconds, float step = 0.05f)
	{
		for (int i = (int)System.Math.Round(seconds / step); i > 0; i--)
		{
			EngineHost.Frame(step);
		}
	}
}
