using UnityEngine;
using Xunit;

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

	protected static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent ? parent.transform : null;
		return go;
	}

	protected static GameObject Label(string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<UILabel>();
		return go;
	}

	protected static string Text(GameObject label) => label.GetComponent<UILabel>().text;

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
