/*
 * Runs an item shop panel drawn with immediate-mode GUI while cam4 is enabled. ExibeIcones lays
 * the catalog from TGameManager out as a grid and caches each icon's rectangle in lista. ClickItem
 * and CheckItem map mouse or touch points onto those rectangles to pick itemSelecionado, which
 * ExibeItemSelecionado shows with a Buy button or an unlock-pack offer. Buying through TInventario
 * either sets msg to an error or clears lista and the selection, so the grid is rebuilt on the
 * next GUI pass.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class NPC_Cam_Itens : MonoBehaviour {
	Transform player;
	public Camera cam1,cam2,cam3,cam4,cam5;
	TInventario playerInventario;
	TItem itemSelecionado;
	/// <summary>
	/// Items that were drawn, each carrying its on-screen rectLoja. Null means the list is rebuilt
	/// during the next ExibeIcones pass.
	/// </summary>
	Array lista;
	string msg = string.Empty;
	Texture2D ItensBG;
	public GUISkin customSkin;
	public GUISkin customSkin22;
	public GUISkin customSkin32;
	bool tigerPack,optionInApp;
	public void Start(){
		GameObject obj = GameObject.Find("CameraRelative");
		if (obj != null) player  = obj.transform.FindChild("Player");
		// tigerpackbuy mirrors whether the TIGERPACK key exists in PlayerPrefs, so it is re-read
		// each time this component starts.
		if (PlayerPrefs.HasKey(TGameManager.TIGERPACK)) TGameManager.instance.tigerpackbuy = true; else TGameManager.instance.tigerpackbuy = false;
		// With nothing selected, the catalog item with id 1 is shown by default.
		if (itemSelecionado == null) itemSelecionado = TGameManager.instance.GetItemById(1);
	}
	
	public void Update () {
		
	}
	public void OnGUI(){
		if (TGameManager.instance.isIpad3) GUI.skin = customSkin32;
		else if (TGameManager.instance.isRetina) GUI.skin = customSkin22;
		else GUI.skin = customSkin;
		// The whole panel, including input handling, runs only while cam4 is the active shop
		// camera.
		if (cam4.enabled) {
			
			if (ItensBG == null) ItensBG = Resources.Load("Textures/npc_itens",typeof(Texture2D)) as Texture2D;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),ItensBG);
			if (GUI.Button (new Rect (Screen.width/10*5.7f,Screen.height/10*8.8f,Screen.width*0.31f,Screen.height*0.1f),"OK")){
				ItensBG = null;
				Resources.UnloadUnusedAssets();
				// OK unloads the background and switches to cam2 alone, setting guiStatus to 2.
				TGameManager.instance.guiStatus = 2;
				cam1.enabled = false;
				cam2.enabled = true;
				cam3.enabled = false;
				cam4.enabled = false;
				cam5.enabled = false;
			}
			ExibeIcones();
			ExibeItemSelecionado();
			ClickItem();
			Color defCor = GUI.color;
			GUI.color = new Color(1f,0.6f,0f,1f);
			GUI.Label (new Rect (Screen.width/10*0.4f,Screen.height/10*6.9f,Screen.width*0.4f,Screen.height*0.2f),msg);
			GUI.color = defCor;
		}
	}
	/// <summary>
	/// Draws a 20-slot grid with four columns. Shown items come first, then placeholder pw00 tiles
	/// fill the remaining slots.
	/// </summary>
	void ExibeIcones(){
		if (playerInventario == null) playerInventario =  player.GetComponent<TInventario>();
		if (playerInventario == null) return;
			
		TItem s = null;
		int len = TGameManager.instance.GetItenslen();
		int l =0;
		int c = 0;
		Rect rct;
		Texture2D t = null;
		int qtd = 0;
		bool flagLista = false;
		for (int i = 0;i<len;i++){
			s = TGameManager.instance.GetItem(i);
			// Items of tipo 2 are always listed. Any other item disappears once the inventory
			// already holds it.
			if (s.tipo != 2 && playerInventario.HasItem(s)) continue;
			qtd++;
			rct = new Rect(Screen.width*(0.52f+0.097f*c),Screen.height * (0.1f+0.13f*l),Screen.width*0.097f,Screen.height*0.13f);
			t =  Resources.Load("Textures/"+s.icone,typeof(Texture2D)) as Texture2D;
			GUI.DrawTexture(rct,t);
			c++;
			// After column index 3 the position wraps to a new row, which gives four icons per
			// row.
			if (c>3){
				l++;
				c=0;
			}
			// flagLista stays true for the rest of this loop, so every shown item is recorded in
			// the same frame that lista is created.
			if (lista == null) {
				lista = new Array();
				flagLista = true;
			}
			if (flagLista){
				s.rectLoja = new Rect(rct);
				lista.Push(s);	
			}
		}
		// Example: 7 items shown leaves 13 placeholders, continuing from the same row and column.
		int nItens = 20 - qtd;
		for (int i = 0;i<nItens;i++){
			rct = new Rect(Screen.width*(0.52f+0.097f*c),Screen.height * (0.1f+0.13f*l),Screen.width*0.097f,Screen.height*0.13f);
			t =  Resources.Load("Textures/pw00",typeof(Texture2D)) as Texture2D;
			GUI.DrawTexture(rct,t);
			c++;
			if (c>3){
				l++;
				c=0;
			}
		}
	}	
	void ExibeItemSelecionado(){
		if (itemSelecionado == null) return;
		GUI.Label (new Rect (Screen.width*0.05f,Screen.height*0.28f,Screen.width*0.3f,Screen.height*0.09f),itemSelecionado.nome);
		GUI.Label (new Rect (Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.4f,Screen.height*0.12f),itemSelecionado.descricao);
		GUI.Label (new Rect (Screen.width*0.05f,Screen.height*0.55f,Screen.width*0.4f,Screen.height*0.12f),"Price: $"+itemSelecionado.preco);
		if (itemSelecionado.levelRequired>1) GUI.Label (new Rect (Screen.width*0.05f,Screen.height*0.6f,Screen.width*0.4f,Screen.height*0.12f),"Required level: "+itemSelecionado.levelRequired);
		// Without the pack, only items at level 10 or below that cost less than 500 can be bought.
		if (TGameManager.instance.tigerpackbuy || (itemSelecionado.levelRequired <= 10 && itemSelecionado.preco < 500)){
			if (GUI.Button (new Rect (Screen.width/10*0.5f,Screen.height/10*8.8f,Screen.width*0.2f,Screen.height*0.1f),"Buy")){
				// Items of tipo 2 stack, and the limit is checked here before BuyItem is called.
				if (itemSelecionado.tipo == 2 && itemSelecionado.qtd>=10){
					msg = "Max amount is "+10;
				} else {
					// A non-null return is an error text. Null means success, which drops lista so
					// owned items leave the grid.
					string txt = playerInventario.BuyItem(itemSelecionado);
					if (txt != null) msg = txt;
					else{
						lista = null;
						itemSelecionado = null;
					}
				}
			}
		}
		else {
			GUI.Label (new Rect (Screen.width/10*0.5f,Screen.height/10*6.8f,Screen.width*0.41f,Screen.height*0.2f),TGameManager.instance.buyMsg);
			if (GUI.Button (new Rect (Screen.width/10*0.4f,Screen.height/10*8.8f,Screen.width*0.41f,Screen.height*0.1f),"Pack of Unlock US$ 0.99")){
			
				TGameManager.instance.flagCompra = true;
				string chave = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
				IABAndroid.init(chave);
			}
		}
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
		// Input positions count y from the bottom of the screen, while GUI rectangles count from
		// the top, so y is flipped before the hit test.
		aPos.y = Screen.height-aPos.y;
		TItem item = null;
		for (int i=0;i<lista.length;i++){
			item = lista[i] as TItem;
			if (new Rect(item.rectLoja).Contains(aPos)){
				itemSelecionado = item;
				if (item.precoTipo == 2) playerInventario.CalculaPreco(item);
				msg = string.Empty;
				break;
			}
		}
	}
	
}
