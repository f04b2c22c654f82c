/*
 * Fades the fog and camera background from prevcolorr toward nextcolorr over one second, because
 * Lerp clamps grd at 1. It then holds that colour for two more seconds and picks a random opaque
 * target whose channels lie within colorrange.
 */
using UnityEngine;
public class bg_lightchange : MonoBehaviour {
	public Color nextcolorr;
	public Color prevcolorr;
	public Color tempcolorr;
	public float grd;
	public float[] colorrange= new float[2];

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		grd += Time.deltaTime;
		tempcolorr = Color.Lerp(prevcolorr,nextcolorr,grd);
		if (grd>3) {
			Color randomcolor = new Color(Random.Range(colorrange[0], colorrange[1]), Random.Range(colorrange[0], colorrange[1]), Random.Range(colorrange[0], colorrange[1]), 1);

			changecolor(randomcolor);
		}
		RenderSettings.fogColor = tempcolorr;
		camera.backgroundColor = tempcolorr;
	}

	/// <summary>
	/// The new fade starts from the old target, so a call made mid-fade makes the colour jump.
	/// </summary>
	public void changecolor(Color changesaki) {
		prevcolorr = nextcolorr;
		grd = 0;
		nextcolorr = changesaki;
	}
}
