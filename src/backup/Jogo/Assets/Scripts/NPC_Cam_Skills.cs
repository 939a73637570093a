/*
 * Runs a skill shop panel while cam5 is enabled. Skills from TGameManager are drawn in a
 * two-column grid, and their rectangles are cached in lista for hit testing. Clicks and touches
 * select a TPoder, whose details and Learn button are shown. Learning is allowed only after the
 * unlock pack has been bought, and it goes through TInventario.LearnPoder.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class NPC_Cam_Skills : MonoBehaviour {
	
	public Camera cam1,cam2,cam3,cam4,cam5;
	public Transform player;
	TInventario playerInventario;
	TPoder itemSelecionado;
	/// <summary>
	/// Skills with their recorded rectLoja. It is built once and is not cleared after learning, so
	/// the rectangles from the first pass stay in use.
	/// </summary>
	Array lista;
	string msg = string.Empty;
	Texture2D SkillsBG;
	public GUISkin customSkin;
	public GUISkin customSkin22;
	public GUISkin customSkin32;
	bool optionInApp;
	public void Start(){
		GameObject obj = GameObject.Find("CameraRelative");
		if (obj != null) player  = obj.transform.FindChild("Player");
		
		if (PlayerPrefs.HasKey(TGameManager.TIGERPACK)) TGameManager.instance.tigerpackbuy = true; else TGameManager.instance.tigerpackbuy = false;
	}

	public void Update () {
		
	}
	public void OnGUI(){
		if (TGameManager.instance.isIpad3) GUI.skin = customSkin32;
		else if (TGameManager.instance.isRetina) GUI.skin = customSkin22;
		else GUI.skin = customSkin;
		// The panel and its input handling are active only while cam5 is enabled.
		if (cam5.enabled) {
			if (SkillsBG == null) SkillsBG = Resources.Load("Textures/npc_skills",typeof(Texture2D)) as Texture2D;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),SkillsBG);
			if (GUI.Button (new Rect (Screen.width/10*5.5f,Screen.height/10*8.5f,Screen.width*0.31f,Screen.height*0.1f),"OK")){
				SkillsBG = null;
				Resources.UnloadUnusedAssets();
				// OK frees the background and returns to the in-game state with only cam1 enabled.
				TGameManager.instance.guiStatus = (int)TGameManager.enumGUIStatus.InGame;
				cam1.enabled = true;
				cam2.enabled = false;
				cam3.enabled = false;
				cam4.enabled = false;
				cam5.enabled = false;
			}
			ExibeIcones();
			ExibeItemSelecionado();
			ClickItem();
			Color defCor = GUI.color;
			GUI.color = new Color(1f,0.6f,0f,1f);
			GUI.Label (new Rect (Screen.width/10*5.1f,Screen.height/10*7.2f,Screen.width*0.49f,Screen.height*0.14f),msg);
			GUI.color = defCor;
		}
	}
	/// <summary>
	/// Every skill is listed, with no ownership filter. The selected skill is drawn with its
	/// iconeSel texture.
	/// </summary>
	void ExibeIcones(){
		if (playerInventario == null) playerInventario =  player.GetComponent<TInventario>();
		if (playerInventario == null) return;
		
		TPoder s =  null;
		int len = TGameManager.instance.GetPodereslen();
		int l =0;
		int c = 0;
		Rect rct;
		Texture2D t =null;
		int qtd = 0;
		bool flagLista = false;
		for (int i = 0;i<len;i++){
			s = TGameManager.instance.GetPoder(i);
			qtd++;
			rct = new Rect(Screen.width*(0.11f+0.125f*c),Screen.height * (0.22f+0.16f*l),Screen.width*0.097f,Screen.height*0.13f);
			t =  Resources.Load("Textures/"+s.icone,typeof(Texture2D)) as Texture2D;
			if (s == itemSelecionado) t =  Resources.Load("Textures/"+s.iconeSel,typeof(Texture2D)) as Texture2D;
			GUI.DrawTexture(rct,t);
			c++;
			// After column index 1 the position wraps to a new row, which gives two icons per row
			// with rows 0.16 of the screen height apart.
			if (c>1){
				l++;
				c=0;
			}
			if (lista == null) {
				lista = new Array();
				flagLista = true;
			}
			if (flagLista){
				s.rectLoja = new Rect(rct);
				lista.Push(s);	
			}
		}
	}	
	void ExibeItemSelecionado(){
		// Without the pack, the purchase offer is shown on every pass, whether or not a skill is
		// selected.
		if (!TGameManager.instance.tigerpackbuy){
			GUI.Label (new Rect (Screen.width/10*0.5f,Screen.height/10*7.5f,Screen.width*0.41f,Screen.height*0.2f),TGameManager.instance.buyMsg);
			if (GUI.Button (new Rect (Screen.width/10*0.4f,Screen.height/10*8.8f,Screen.width*0.41f,Screen.height*0.1f),"Pack of Unlock US$ 0.99")){
				TGameManager.instance.flagCompra = true;
				string chave = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
				IABAndroid.init(chave);
			}

		}
		if (itemSelecionado == null) return;
		GUI.Label (new Rect (Screen.width*0.525f,Screen.height*0.18f,Screen.width*0.3f,Screen.height*0.1f),itemSelecionado.nome);
		GUI.Label (new Rect (Screen.width*0.525f,Screen.height*0.25f,Screen.width*0.45f,Screen.height*0.2f),itemSelecionado.descricao);
		// A skill that is already available shows no price. Instead msg is overwritten on each GUI
		// pass while it stays selected.
		if (!itemSelecionado.disponivel) {
			GUI.Label (new Rect (Screen.width*0.525f,Screen.height*0.42f,Screen.width*0.4f,Screen.height*0.08f),"Price: $"+itemSelecionado.preco);
			if (itemSelecionado.levelRequired>1) GUI.Label (new Rect (Screen.width*0.525f,Screen.height*0.5f,Screen.width*0.4f,Screen.height*0.08f),"Required level: "+itemSelecionado.levelRequired);
			// The Learn button is drawn only when the pack is owned. Success clears the selection,
			// and a non-null return becomes msg.
			if (TGameManager.instance.tigerpackbuy && GUI.Button (new Rect (Screen.width/10*5.25f,Screen.height/10*6f,Screen.width*0.2f,Screen.height*0.1f),"Learn")){
				string texto = playerInventario.LearnPoder(itemSelecionado);
				if (texto != null) msg = texto;
				else itemSelecionado = null;
			}
		}
		else msg = "You already  have learned this skill";
		
		
	}
	void ClickItem(){
		Vector2 touchOrMousePos;
		if (!Input.multiTouchEnabled) {
			if (Input.GetMouseButtonDown(0)){
				touchOrMousePos =   Input.mousePosition;
				CheckItem(touchOrMousePos);

			}
		} else {
			foreach (Touch touch in Input.touches){
				touchOrMousePos =   new Vector2(touch.position.x, touch.position.y);
				CheckItem(touchOrMousePos);
			}
		}
	}
	void CheckItem(Vector2 aPos){
		if (lista == null) return;
		// Flips the bottom-origin input y to the top-origin GUI coordinates that rectLoja uses.
		aPos.y = Screen.height-aPos.y;
		TPoder item = null;
		for (int i=0;i<lista.length;i++){
			item = lista[i] as TPoder;
			if (new Rect(item.rectLoja).Contains(aPos)){
				itemSelecionado = item;
				msg = string.Empty;
				break;
			}
		}
	}
	
}
