/*
 * Derives a chain of ratios from a button's width and height, a page resolution and a minimum
 * screen size, keeping each result in static fields that later steps read.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	public static float zval;
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
	public static void xfun(float buttonwidth, float buttonheight) {
		xval = buttonwidth / buttonheight;
	}
	
	public static void xdashfun(float buttonwidth, float pageres, float minscreen) {
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	public static void ydashfun(float minscreen, float xdashval) {
		ydashval = minscreen / xdashval;
	}
	
	public static void zfun() {
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// Order matters, since ydashfun reads xdashval and zfun reads xval and ydashval. Example: 200,
	/// 100, 1000, 500 gives xval 2, xdashval 100, ydashval 5, zval 10.
	/// </summary>
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen) {
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
