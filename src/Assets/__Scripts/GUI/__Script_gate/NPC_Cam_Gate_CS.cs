/*
 * Shows a full-screen teleport map while the gate camera is enabled, with invisible buttons over
 * map spots that each send the player to one of five scenes. Start finds both cameras and the
 * player's TAtributos component. OnGUI checks the player's level and, for the last three spots, a
 * saved unlock key. When a spot is allowed, it stores the target scene on GameLoadControl and
 * loads "Scena_load". The OK button hands control back to the main camera.
 */
using UnityEngine;

[System.Serializable]
public class NPC_Cam_Gate
	: MonoBehaviour
{
	private Camera camMain;
	private Camera camMapa;
	
	private Transform player;
	private TAtributos attrPlayer;
	
	private string msg;
	
	private Texture2D TexturaBG;
	
	public GUISkin customSkin;
	public GUISkin skinVazio;
	
	public GUISkin customSkin22;
	public GUISkin customSkin32;
	
	public virtual void  Start ()
	{
		camMain=CamerasUtil.GetMainCamera();
		camMapa=CamerasUtil.GetCameraGate();
		
		GameObject go=GameObject.Find("CameraRelative");
		if (go!=null) player=go.transform.FindChild("Player");
		// If CameraRelative or its Player child is missing, attrPlayer stays null and
		// GetPermission refuses every level-gated spot.
		if (player!=null) attrPlayer=(TAtributos)player.gameObject.GetComponent(typeof(TAtributos));
		msg="Tap the location on map to teleport.";
	}
	
	public virtual void  Update (){
	
	}
	
	public virtual void  OnGUI ()
	{
		GUI.skin=skinVazio;
	
		if (CamerasUtil.IsCameraEnabled(camMapa)) {	
			// Loaded once per opening; each exit clears it first so UnloadUnusedAssets can release
			// the texture.
			if ((TexturaBG==null) ) 
				TexturaBG=(Texture2D)Resources.Load("Textures/gatemap", typeof(Texture2D));
			
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), TexturaBG);
		
			// The first spot has no level or key check.
			if (GUI.Button(new Rect(GetPixelRelativeW(157), GetPixelRelativeH(297), Screen.width*0.15f, Screen.height*0.15f), string.Empty )) {
				TexturaBG=null;
				Resources.UnloadUnusedAssets();
				GameLoadControl.GetInstance().cenaToLoad="Scena01";
				Application.LoadLevel("Scena_load");
			}
		
			if (GUI.Button(new Rect(GetPixelRelativeW(471), GetPixelRelativeH(512), Screen.width*0.15f, Screen.height*0.15f), string.Empty )) {
				if (GetPermission(10)) {	
					TexturaBG=null;
					Resources.UnloadUnusedAssets();
					GameLoadControl.GetInstance().cenaToLoad="Scena02";
					Application.LoadLevel("Scena_load");
				}
				else 
					msg="You need to be level 10.";
			}
		
			if (GUI.Button(new Rect(GetPixelRelativeW(459), GetPixelRelativeH(237), Screen.width*0.15f, Screen.height*0.15f), string.Empty )) {	
		
				// The return ends OnGUI for this frame, so the OK button and message are not drawn
				// until the next frame.
				if ( !PlayerPrefs.HasKey(TGameManager.TIGERPACK) ) {
					msg="Pack of Unlock is required.";
					return;
				}
			
				if (GetPermission(20)) {	
					TexturaBG=null;
					Resources.UnloadUnusedAssets();
					GameLoadControl.GetInstance().cenaToLoad="Scena03";
					Application.LoadLevel("Scena_load");
				}
				else 
					msg="You need to be level 20.";
				
			}
		
			if (GUI.Button(new Rect(GetPixelRelativeW(652), GetPixelRelativeH(338), Screen.width*0.15f, Screen.height*0.15f), string.Empty )) {	
				if ( !PlayerPrefs.HasKey(TGameManager.TIGERPACK) ) {
					msg="Pack of Unlock is required.";
					return;
				}
				
				if (GetPermission(25)) {	
					TexturaBG=null;
					Resources.UnloadUnusedAssets();
					GameLoadControl.GetInstance().cenaToLoad="Scena04";
					Application.LoadLevel("Scena_load");
				}
				else 
					msg="You need to be level 25.";
			}
		
			if (GUI.Button(new Rect(GetPixelRelativeW(739), GetPixelRelativeH(143), Screen.width*0.15f, Screen.height*0.15f), string.Empty )) {	
				if ( !PlayerPrefs.HasKey(TGameManager.TIGERPACK) ) {
					msg="Pack of Unlock is required.";
					return;
				}
				
				if (GetPermission(30)) {	
					TexturaBG=null;
					Resources.UnloadUnusedAssets();
					GameLoadControl.GetInstance().cenaToLoad="Scena05";
					Application.LoadLevel("Scena_load");
				}
				else 
					 msg="You need to be level 30.";
			}
		
			// The map buttons above are drawn with skinVazio and no text; only the OK button and
			// message use this device-dependent skin.
			if (TGameManager.instance.isIpad3) 	GUI.skin=customSkin32;
			else if (TGameManager.instance.isRetina) GUI.skin=customSkin22; else GUI.skin=customSkin;
			
			if (GUI.Button(new Rect(Screen.width/10*3.5f, Screen.height/10*8.5f, Screen.width*0.31f, Screen.height*0.10f), "OK" )) {	
			
				TexturaBG=null;
				Resources.UnloadUnusedAssets();
			
				// Once camMapa is disabled, OnGUI skips the whole map from the next frame on.
				TGameManager.instance.guiStatus=(int)TGameManager.enumGUIStatus.InGame;
				camMain.enabled=true;
				camMapa.enabled=false;
			}
			
			GUI.Label(new Rect(Screen.width/10*2.5f, Screen.height/10*0.8f, Screen.width*0.5f, Screen.height*0.2f), msg);	
		}
	}
	
	public virtual bool GetPermission (int aNivelRequired)
	{
        // Allows only when attributes exist and nivel is at least the requirement: requirement 10
        // with nivel 10 passes, nivel 9 fails.
        return ( (attrPlayer==null) || (aNivelRequired>attrPlayer.nivel) ?  false : true );
	}
	
	public virtual float GetPixelRelativeW (float  aPixel)
	{
		// Scales a position on a 1014-unit reference to the screen: 471 gives about 46.45%, or
		// about 594.6 px on a 1280-wide screen.
		float alvo=(aPixel * 100) / 1014;
		return Screen.width*alvo/100;
	}
	
	public virtual float GetPixelRelativeH (float  aPixel)
	{
		// Height uses the same 1014 divisor: 512 on a 768-high screen gives about 387.8 px.
		float alvo=(aPixel * 100) / 1014;
		return Screen.height*alvo/100;
	}
	
	public virtual void  Main (){
	
	}
}
