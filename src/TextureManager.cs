/*
 * At start, estimates the screen diagonal in inches from pixel size and DPI; a DPI of zero gives
 * infinity, which is replaced by 3 inches.
 */
using UnityEngine;

public class TextureManager : MonoBehaviour
{
	
	private Texture2D tex;
	
	void Start()
	{
		float screenInches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi;
		if (screenInches == float.PositiveInfinity)
			screenInches = 3f;
		if (screenInches < 4f && Screen.dpi < 180)
		{
		}
	}
	
	
}
