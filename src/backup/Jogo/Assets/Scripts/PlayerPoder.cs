/*
 * Draws the first six TGameManager skills as a two-row, three-column hotbar near the bottom of the
 * screen and lets a click or touch pick TGameManager.poderSelecionado. OnGUI writes each slot's
 * rectangle into its TPoder, and CheckPoder reads those rectangles back, so hit tests use the
 * layout from the last GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPoder : MonoBehaviour {
	public Texture2D slotEmpty;
	
	public void Awake(){
	
	}
	
	public void Update () {
		ClickPoder();
	}
	public void OnGUI(){
		
		float itemS = 0.09f*Screen.width;
		float itemH = 0.13f*Screen.height;
		// Height is derived from the width-based slot size. Example at 1000x600: itemS 90, itemH
		// 78, first row y 416, xOffSet 363.
		float yPos = Screen.height - (2*itemS +4);
		float xPos;
		float xOffSet = (Screen.width - (3*itemS+4))/2;
		int x = 0;
		for (int i= 0;i<6;i++){
			// Slot index 3 starts the second row, itemS+2 lower.
			if (i==3) {
				x = 0;
				yPos+= itemS +2;
			}
			xPos = xOffSet + itemS*x;
			// The rectangle is stored on the skill so CheckPoder can hit-test it. Textures are
			// loaded once and cached on the same object.
			TGameManager.instance.GetPoder(i).rect = new Rect(xPos,yPos,itemS,itemH);
			if (TGameManager.instance.GetPoder(i).disponivel){
				if (TGameManager.instance.GetPoder(i).iconeTexture == null) TGameManager.instance.GetPoder(i).iconeTexture = Resources.Load("Textures/"+TGameManager.instance.GetPoder(i).icone,typeof(Texture2D)) as Texture2D;
				if (TGameManager.instance.GetPoder(i).iconeTextureSel == null) TGameManager.instance.GetPoder(i).iconeTextureSel = Resources.Load("Textures/"+TGameManager.instance.GetPoder(i).iconeSel,typeof(Texture2D)) as Texture2D;
				if (TGameManager.instance.GetPoder(i).selecionado) GUI.DrawTexture(TGameManager.instance.GetPoder(i).rect,TGameManager.instance.GetPoder(i).iconeTextureSel);
				else GUI.DrawTexture(TGameManager.instance.GetPoder(i).rect,TGameManager.instance.GetPoder(i).iconeTexture);
			}
			else {
				GUI.DrawTexture(TGameManager.instance.GetPoder(i).rect,slotEmpty);
			}
			x++;
		}
	}
	void ClickPoder () {
		Vector2 touchOrMousePos;
		if (!Input.multiTouchEnabled) {
			if (Input.GetMouseButtonDown(0)){
				touchOrMousePos =   Input.mousePosition;
				CheckPoder(touchOrMousePos);

			}
		} else {
			foreach (Touch touch in Input.touches){
				touchOrMousePos =   new Vector2(touch.position.x, touch.position.y);
				CheckPoder(touchOrMousePos);
			}
		}
	}
	void CheckPoder(Vector2 aPos){
		Debug.Log(" clicou "+aPos.x+" "+aPos.y);
		Rect rect;
		for (int i = 0; i<6;i++){
			rect = new Rect(TGameManager.instance.GetPoder(i).rect);
			// Here the rectangle is flipped into bottom-origin coordinates instead of flipping the
			// input point.
			rect.y = Screen.height - rect.y - rect.height;
			Debug.Log(" rect x"+rect.x+" y"+rect.y+" w: "+rect.width+" h "+rect.height);
			if (rect.Contains(aPos)){
				Debug.Log(" contem");
				TGameManager.instance.poderSelecionado = TGameManager.instance.GetPoder(i);
				Debug.Log(" selecionou poder :"+TGameManager.instance.poderSelecionado.icone);
				break;
			}
		}
	}
	
}
