/*
 * Gives the counterclockwise XY angle from +x to pos2 seen from pos1, in degrees from 0 up to 360.
 */
using UnityEngine;

public class kakudohantei : MonoBehaviour {
	// 原点ベクトルと0度ベクトルの角度を求める
	public float zkakudo(Vector3 pos1, Vector3 pos2){
		Vector3 relative = pos2 - pos1;
		Vector2 originVec = new Vector2(relative.x,relative.y);
		Vector2 zeroVec   = new Vector2(1,0);
		float angle = Vector2.Angle(originVec, zeroVec);
		// Here cross z equals minus relative.y, so points below the x-axis flip: (0,-1) gives 90,
		// then 270.
		if (Vector3.Cross(originVec, zeroVec).z > 0) angle = 360 - angle;
		return angle;
	}
}
