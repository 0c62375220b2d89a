using UnityEngine;

public class RP_Check  {

	/// <summary>
	/// Makes sure the camera has an enabled GUILayer and GUIText showing the kit label, adding them if missing.
	/// </summary>
	public static void Check () {
		// Falls back to any camera in the scene when none is tagged main, so the label can still
		// be shown.
		Camera mycam = Camera.main;
		if (mycam == null) {
			mycam = (Camera)Object.FindObjectOfType(typeof(Camera));	//still haven't found it, grab any camera
		}
		if (mycam == null) {
			return; // no guarantee that a camera exists. sometimes this will get called early in boot and not get called again.
		}

		GUILayer guilayer = mycam.gameObject.GetComponent<GUILayer>();
		if (guilayer == null){
			guilayer = mycam.gameObject.AddComponent<GUILayer>();
		}
		// An existing GUILayer may have been disabled, so it is always switched back on.
		guilayer.enabled = true;
		
		GUIText guitext = mycam.gameObject.GetComponent<GUIText>();
		if (guitext == null){
			guitext = mycam.gameObject.AddComponent<GUIText>();
		}
		guitext.enabled = true;

		guitext.text = "Running Pillow Level Design Kit";
		guitext.anchor = TextAnchor.UpperLeft;
		guitext.alignment = TextAlignment.Left;
		guitext.pixelOffset = Vector2.zero;
		// A font size of zero leaves the GUIText on its font's default size.
		guitext.fontSize = 0;
		guitext.fontStyle = FontStyle.Normal;
	}

}
