/*
 * Fits the camera viewport to a 5:3 view, adding bars on the spare sides. A 4:3 screen gives
 * scaleheight 0.8, so the rect is 0.8 tall at y 0.1. A 16:9 screen gives about 1.067, so the width
 * is 0.9375 at x 0.03125.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {

	void Start(){
	
		float targetaspect = 5.0f / 3.0f;
    	float windowaspect = (float)Screen.width / (float)Screen.height;
    	float scaleheight = windowaspect / targetaspect;
    	Camera camera = GetComponent<Camera>();
    
    	if (scaleheight < 1.0f)
    	{  
			Rect rect = camera.rect;
       	 	rect.width = 1.0f;
        	rect.height = scaleheight;
        	rect.x = 0;
        	rect.y = (1.0f - scaleheight) / 2.0f;
        
        	camera.rect = rect;
    	}else{
       		float scalewidth = 1.0f / scaleheight;
        
        	Rect rect = camera.rect;
        
        	rect.width = scalewidth;
        	rect.height = 1.0f;
        	rect.x = (1.0f - scalewidth) / 2.0f;
        	rect.y = 0;
        
        	camera.rect = rect;
    	}
	}
	
}
