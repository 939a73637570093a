/*
 * Catalogue entry for a shop item; tipo 2 makes BuyItem count it in qtd.
 */
using UnityEngine;

[System.Serializable]
public class TItem {
	public int id;
	public string nome, descricao, icone;
	public int tipo, qtd;
	public int preco, precoTipo, precoBase;
	public int levelRequired;
	public Rect rectLoja;
}
