/*
 * Holds the game data shared through a static instance: item and power catalogues, GUI status,
 * purchase flags and the selected power. Awake stores the instance, which TPoder.selecionado
 * reads, so selecionado throws until Awake has run. Items are found by id or by array index, and
 * powers by index. TInventario changes the entries it receives (qtd, preco, disponivel), so the
 * catalogue objects themselves record what was bought and learned.
 */
using UnityEngine;

public class TGameManager : MonoBehaviour {
	/// <summary>
	/// Used as a PlayerPrefs key; tests set it to 1 to build a scene where the pack counts as
	/// bought.
	/// </summary>
	public const string TIGERPACK = "tigerpack";
	public enum enumGUIStatus { InGame = 1 }
	public static TGameManager instance;
	public int guiStatus = (int)enumGUIStatus.InGame;
	public bool isIpad3, isRetina;
	public bool tigerpackbuy, flagCompra;
	public string buyMsg = "Get the Pack of Unlock to unlock every item, skill and place.";
	public TPoder poderSelecionado;
	/// <summary>
	/// Entries with tipo 2 are counted in qtd when bought rather than added to the inventory list;
	/// the Elixir's preco is 30 until CalculaPreco multiplies precoBase by the level.
	/// </summary>
	public TItem[] itens = {
		new TItem { id = 1, nome = "Potion", descricao = "Restores 50 HP.", icone = "potion", tipo = 2, preco = 50, levelRequired = 1 },
		new TItem { id = 2, nome = "Sword", descricao = "A light iron sword.", icone = "sword", tipo = 1, preco = 200, levelRequired = 5 },
		new TItem { id = 3, nome = "Armor", descricao = "A heavy steel armor.", icone = "armor", tipo = 1, preco = 800, levelRequired = 15 },
		new TItem { id = 4, nome = "Elixir", descricao = "Restores all HP. Its price grows with your level.", icone = "elixir", tipo = 2, precoTipo = 2, precoBase = 30, preco = 30, levelRequired = 1 }
	};
	/// <summary>
	/// Array index is what GetPoder takes, so Fire is 0; prices double from 100 to 3200 as the
	/// level requirement rises from 1 to 20.
	/// </summary>
	public TPoder[] poderes = {
		new TPoder { nome = "Fire", descricao = "Burns one enemy.", icone = "fire", iconeSel = "fire_sel", preco = 100, levelRequired = 1 },
		new TPoder { nome = "Ice", descricao = "Freezes one enemy.", icone = "ice", iconeSel = "ice_sel", preco = 200, levelRequired = 3 },
		new TPoder { nome = "Thunder", descricao = "Strikes the enemies in a line.", icone = "thunder", iconeSel = "thunder_sel", preco = 400, levelRequired = 6 },
		new TPoder { nome = "Heal", descricao = "Restores your HP.", icone = "heal", iconeSel = "heal_sel", preco = 800, levelRequired = 10 },
		new TPoder { nome = "Storm", descricao = "Strikes every enemy around.", icone = "storm", iconeSel = "storm_sel", preco = 1600, levelRequired = 15 },
		new TPoder { nome = "Meteor", descricao = "Crushes every enemy on screen.", icone = "meteor", iconeSel = "meteor_sel", preco = 3200, levelRequired = 20 }
	};

	public void Awake(){
		instance = this;
	}

	/// <summary>
	/// Linear search returning the first match, or null for an unknown id.
	/// </summary>
	public TItem GetItemById(int id){
		foreach (TItem item in itens) if (item.id == id) return item;
		return null;
	}
	public int GetItenslen(){
		return itens.Length;
	}
	/// <summary>
	/// Unlike GetItemById, an index outside 0 to Length-1 throws IndexOutOfRangeException.
	/// </summary>
	public TItem GetItem(int i){
		return itens[i];
	}
	public int GetPodereslen(){
		return poderes.Length;
	}
	public TPoder GetPoder(int i){
		return poderes[i];
	}
}
