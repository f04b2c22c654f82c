using UnityEngine;

/// <summary>
/// Bonus popup: each child shows one digit of number, ones first, on a strip of ten digits.
/// </summary>
public class numbers : MonoBehaviour {

	public int number;

	// Update is called once per frame
	void Update () {
		int nokori = number;
		for(int i=0;i<transform.childCount;i++){
			Renderer keta = transform.GetChild(i).renderer;
			// Children past the number's digits are hidden.
			keta.enabled = i == 0 || nokori > 0;
			keta.material.SetTextureOffset("_MainTex",new Vector2((nokori % 10) / 10f,0));
			nokori /= 10;
		}
	}
}
