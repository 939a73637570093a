/*
 * Catalogue entry for a power; selecionado compares references with
 * TGameManager.instance.poderSelecionado.
 */
using UnityEngine;

[System.Serializable]
public class TPoder {
	public string nome, descricao, icone, iconeSel;
	public int preco, levelRequired;
	public bool disponivel;
	public Rect rectLoja, rect;
	public Texture2D iconeTexture, iconeTextureSel;
	public bool selecionado { get { return TGameManager.instance.poderSelecionado == this; } }
}
