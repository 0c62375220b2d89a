/*
 * Tests that RP_Check.Check puts an enabled GUILayer and a default-styled GUIText label on the
 * tagged main camera, or on an untagged camera when none is tagged, reusing and re-enabling parts
 * already there, and adds nothing when no camera exists.
 */
using UnityEngine;
using Xunit;

// The tests share the stand-in's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RP_CheckTests {

	/// <summary>
	/// Destroying each GameObject also drops its components from the shared scene list, so no
	/// camera or label from an earlier test is found.
	/// </summary>
	public RP_CheckTests () {
		Object o;
		while ((o = Object.FindObjectOfType(typeof(GameObject))) != null) {
			Object.DestroyImmediate(o);
		}
	}

	[Fact]
	public void LabelsTheMainCamera () {
		GameObject other = new GameObject("other");
		other.AddComponent<Camera>();
		GameObject go = new GameObject("main") { tag = "MainCamera" };
		go.AddComponent<Camera>();
		RP_Check.Check();
		Assert.Null(other.GetComponent<GUIText>());
		Assert.True(go.GetComponent<GUILayer>().enabled);
		GUIText text = go.GetComponent<GUIText>();
		Assert.True(text.enabled);
		Assert.False(string.IsNullOrEmpty(text.text));
		Assert.Equal(TextAnchor.UpperLeft, text.anchor);
		Assert.Equal(TextAlignment.Left, text.alignment);
		Assert.Equal(Vector2.zero, text.pixelOffset);
		Assert.Equal(FontStyle.Normal, text.fontStyle);
	}

	[Fact]
	public void FallsBackToAnyCameraAndReusesDisabledParts () {
		GameObject go = new GameObject("untagged");
		go.AddComponent<Camera>();
		GUILayer layer = go.AddComponent<GUILayer>();
		layer.enabled = false;
		GUIText text = go.AddComponent<GUIText>();
		text.enabled = false;
		text.fontSize = 12;
		RP_Check.Check();
		Assert.True(layer.enabled);
		Assert.True(text.enabled);
		// Check sets the reused label's font size back to 0 rather than keeping 12.
		Assert.Equal(0, text.fontSize);
		Assert.False(string.IsNullOrEmpty(text.text));
		// Destroying a single component removes only it, leaving the camera object in place.
		Object.DestroyImmediate(layer);
		Object.DestroyImmediate(text);
		Assert.Null(go.GetComponent<GUILayer>());
		Assert.Null(go.GetComponent<GUIText>());
	}

	[Fact]
	public void DoesNothingWithoutACamera () {
		new GameObject("empty");
		RP_Check.Check();
		Assert.Null(Object.FindObjectOfType(typeof(GUILayer)));
		Assert.Null(Object.FindObjectOfType(typeof(GUIText)));
	}
}
