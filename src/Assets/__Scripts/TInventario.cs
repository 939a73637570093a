/*
 * Player money and owned items, with buy and learn operations that return null on success or the
 * message explaining the refusal. Both check the level first, then money, so a player short on
 * both sees the level message. On success the price is subtracted and the catalogue object itself
 * is changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TInventario : MonoBehaviour {
	public int dinheiro = 1000;
	public List<TItem> itens = new List<TItem>();

	public bool HasItem(TItem item){
		return itens.Contains(item);
	}
	public string BuyItem(TItem item){
		string txt = PodeComprar(item.levelRequired, item.preco);
		if (txt != null) return txt;
		dinheiro -= item.preco;
		// Consumables raise qtd on the shared item and never enter the list, so HasItem stays
		// false for them.
		if (item.tipo == 2) item.qtd++;
		else itens.Add(item);
		return null;
	}
	public string LearnPoder(TPoder poder){
		string txt = PodeComprar(poder.levelRequired, poder.preco);
		if (txt != null) return txt;
		dinheiro -= poder.preco;
		poder.disponivel = true;
		return null;
	}
	public void CalculaPreco(TItem item){
		// Example: precoBase 30 at level 7 gives preco 210.
		item.preco = item.precoBase * GetComponent<TAtributos>().nivel;
	}
	string PodeComprar(int nivelRequired, int preco){
		if (nivelRequired > GetComponent<TAtributos>().nivel) return "You need to be level "+nivelRequired+".";
		// A price equal to the money is allowed, leaving 0.
		if (preco > dinheiro) return "Not enough money.";
		return null;
	}
}
