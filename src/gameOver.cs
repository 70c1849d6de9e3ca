/*
 * Draws the end screen in immediate-mode GUI. statics.win picks the army icon, banner texture,
 * button tint and side for the one button, which loads the "menu" scene.
 */
using UnityEngine;
using System;
[Serializable]
public class gameOver : MonoBehaviour
{
	
		public Texture2D tex;
    public Texture2D tex2;
    
    public Texture2D ok;
    
    public Color col0;
    public Color col1;
    
    public GUIStyle customGuiStyle;
    
    
    public Texture2D[] icons1;
    public Texture2D[] icons2;
		
	
		public virtual void OnGUI()
		{
			
        if(!statics.win)
        {
            // The icon rect starts a quarter screen off the left edge and is square in width
            // units, so it is partly clipped. At 1600 pixels wide it spans x from -400 to about
            // 667.
            GUI.DrawTexture(new Rect(0-Screen.width/4,Screen.height/7,Screen.width/1.5f,Screen.width/1.5f),icons1[statics.ej1],ScaleMode.ScaleToFit);
            GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*1/16,Screen.width*0.9f,Screen.height/2),tex,ScaleMode.ScaleToFit);
            
            GUI.color=col1;
            // The button is drawn with an empty label in the tinted custom style. The ok texture
            // is then drawn over the same rect in white, so the tint reaches only the button.
            if(GUI.Button(new Rect(Screen.width-Screen.width/3-Screen.width/12,Screen.height*2/3,Screen.width/3,Screen.height/4),string.Empty,customGuiStyle))
                Application.LoadLevel("menu");
            
            GUI.color=Color.white;
            GUI.DrawTexture(new Rect(Screen.width-Screen.width/3-Screen.width/12,Screen.height*2/3,Screen.width/3,Screen.height/4),ok,ScaleMode.ScaleToFit);
        }
        else
        {
            // This mirrors the other branch: the icon starts at 0.575 of the width and runs past
            // the right edge.
            GUI.DrawTexture(new Rect(Screen.width*2.3f/4,Screen.height/7,Screen.width/1.5f,Screen.width/1.5f),icons2[statics.ej2],ScaleMode.ScaleToFit);
            GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*1/16,Screen.width*0.9f,Screen.height/2),tex2,ScaleMode.ScaleToFit);
            
            GUI.color=col0;
            if(GUI.Button(new Rect(Screen.width/12,Screen.height*2/3,Screen.width/3,Screen.height/4),string.Empty,customGuiStyle))
                Application.LoadLevel("menu");
            
            
            GUI.color=Color.white;
            GUI.DrawTexture(new Rect(Screen.width/12,Screen.height*2/3,Screen.width/3,Screen.height/4),ok,ScaleMode.ScaleToFit);
        }
		
			
		}
	
		public virtual void Main()
		{
		}
}
