using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The engine behaviours the scripts depend on most.</summary>
public class EngineTests : Fresh
{
	[Fact]
	public void DestroyedObjectsCompareNullAtTheEndOfTheFrame()
	{
		var go = new GameObject("a");
		var r = go.AddComponent<RandomEntry>();
		Object.Destroy(go);
		Assert.True(go != null);
		Frames(1);
		Assert.True(go == null);
		Assert.False(r);
		Assert.Null(GameObject.Find("a"));
		Object.Destroy(null);
	}

	[Fact]
	public void InstantiateCopiesSerializedFieldsOnly()
	{
		var prefab = Engine.Prefab(new GameObject("InputManager"));
		var entry = prefab.AddComponent<RandomEntry>();
		entry.Add(1, 2);
		prefab.AddComponent<Swipe>();
		var clone = Object.Instantiate(prefab);
		Assert.Equal("InputManager(Clone)", clone.name);
		var copy = clone.GetComponent<RandomEntry>();
		copy.Add(9, 9);
		Assert.Equal(1, entry.Count());
		Assert.Equal(2, copy.Count());

		Frames(1);
		Input.SetMouse(new Vector3(500, 500, 0), true, true, false);
		Frames(1);
		Input.SetMouse(new Vector3(100, 500, 0), false, false, true);
		Frames(1);
		Assert.Equal("left", clone.GetComponent<Swipe>().CheckSwipe());
		var second = Object.Instantiate(prefab);
		Assert.Equal("", second.GetComponent<Swipe>().CheckSwipe());
	}

	[Fact]
	public void SendMessageChoosesTheOverloadThatFitsAndReachesPrivateMethods()
	{
		var m = new GameObject("m").AddComponent<Overloads>();
		m.gameObject.SendMessage("Take", 3);
		m.gameObject.SendMessage("Take", "x");
		m.gameObject.SendMessage("Take", SoundManager.SE.COIN);
		m.gameObject.SendMessage("Take");
		m.gameObject.SendMessage("Missing");
		Assert.Equal("int string enum none", m.got.Trim());
		Assert.Contains(log, l => l.Contains("has no receiver"));
	}
}

public class Overloads : MonoBehaviour
{
	public string got = "";
	void Take(int i) { got += "int "; }
	void Take(string s) { got += "string "; }
	void Take(SoundManager.SE se) { got += "enum "; }
	void Take() { got += "none "; }
}
