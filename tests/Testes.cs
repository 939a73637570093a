/*
 * xUnit tests that drive a fresh Cena through its text commands and check the printed GUI lines
 * and the game state. Console output goes into a StringWriter that Executa clears before each
 * batch, so an assertion sees only that batch's frames. Parallel runs are disabled because
 * Console, Input, PlayerPrefs, the GameObject list, GameLoadControl and TGameManager.instance are
 * static and shared by all tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Testes {
	Cena cena;
	StringWriter saida = new StringWriter();

	public Testes(){
		// PlayerPrefs outlives each test, so the pack key one test sets is removed before the next
		// scene is built.
		PlayerPrefs.DeleteKey(TGameManager.TIGERPACK);
		Console.SetOut(saida);
		cena = new Cena();
	}

	string Executa(params string[] comandos){
		// Clearing first keeps output from the constructor and earlier batches out of the returned
		// text.
		saida.GetStringBuilder().Clear();
		foreach (string comando in comandos) cena.Comando(comando);
		return saida.ToString();
	}

	[Fact]
	public void GateTeleportsOnlyWhereTheLevelAndThePackAllow(){
		// At level 5 the spot at 550,440 must show the level-10 message and load nothing.
		string tela = Executa("open gate", "level 5", "click 550 440");
		Assert.Contains("texture gatemap", tela);
		Assert.Contains("label \"You need to be level 10.\"", tela);
		Assert.DoesNotContain("LoadLevel", tela);

		// The singleton survives between tests, so cenaToLoad is reset to see what this click
		// sets.
		GameLoadControl.GetInstance().cenaToLoad = null;
		Assert.Contains("Application.LoadLevel Scena_load", Executa("level 12", "click 550 440"));
		Assert.Equal("Scena02", GameLoadControl.GetInstance().cenaToLoad);

		// Even level 30 is refused at 500,220 without the pack.
		tela = Executa("level 30", "click 500 220", "frame");
		Assert.Contains("label \"Pack of Unlock is required.\"", tela);
		Assert.DoesNotContain("LoadLevel", tela);
	}

	[Fact]
	public void GateOkClosesTheMap(){
		// guiStatus starts at 0 so the OK click can be seen restoring InGame.
		cena.gameManager.guiStatus = 0;
		Executa("open gate", "click 660 700");
		Assert.Equal((int)TGameManager.enumGUIStatus.InGame, cena.gameManager.guiStatus);
		Assert.True(cena.cam1.enabled);
		Assert.False(cena.camGate.enabled);
		Assert.DoesNotContain("gatemap", Executa("frame"));
	}

	[Fact]
	public void ItemShopSelectsAndBuysAnItem(){
		// Money falls from 1000 to 800, matching the Sword's price of 200.
		Executa("open itens", "level 5", "click 680 120", "click 100 700");
		Assert.Equal(800, cena.inventario.dinheiro);
		string tela = Executa("frame");
		Assert.DoesNotContain("texture sword", tela);
		Assert.Contains("texture potion", tela);
	}

	[Fact]
	public void BuyAndLearnAreRefusedForLevelMoneyAndPastTenConsumables(){
		TItem espada = cena.gameManager.GetItemById(2);
		TPoder gelo = cena.gameManager.GetPoder(1);
		// The level check comes before money, so at level 1 both refusals name the level.
		Assert.Equal("You need to be level 5.", cena.inventario.BuyItem(espada));
		Assert.Equal("You need to be level 3.", cena.inventario.LearnPoder(gelo));
		cena.atributos.nivel = 5;
		cena.inventario.dinheiro = 100;
		// At level 5 with 100 money, the Sword (200) and Ice (200) are both refused for money.
		Assert.Equal("Not enough money.", cena.inventario.BuyItem(espada));
		Assert.Equal("Not enough money.", cena.inventario.LearnPoder(gelo));
		Assert.False(cena.inventario.HasItem(espada));
		Assert.False(gelo.disponivel);

		// With the Potion at 10, buying is refused and money stays 100, though 100 covers its
		// price of 50.
		cena.gameManager.GetItemById(1).qtd = 10;
		Assert.Contains("label \"Max amount is 10\"", Executa("open itens", "click 100 700"));
		Assert.Equal(100, cena.inventario.dinheiro);
	}

	[Fact]
	public void PriceOfAPrecoTipo2ItemFollowsTheLevel(){
		TItem elixir = cena.gameManager.GetItemById(4);
		// Level 3 times precoBase 30 gives the $90 shown.
		Assert.Contains("label \"Price: $90\"", Executa("open itens", "level 3", "click 880 120", "frame"));
		Executa("level 7", "click 880 120");
		// At level 7 the price becomes 30 × 7 = 210.
		Assert.Equal(210, elixir.preco);
	}

	[Fact]
	public void SkillShopLearnsAPowerWithThePack(){
		PlayerPrefs.SetInt(TGameManager.TIGERPACK, 1);
		// The scene is rebuilt so Awake and Start run with the pack key present.
		cena = new Cena();
		Executa("open skills", "click 160 220", "click 600 490");
		Assert.True(cena.gameManager.GetPoder(0).disponivel);
		// Learning Fire costs 100, leaving 1000 - 100 = 900.
		Assert.Equal(900, cena.inventario.dinheiro);
		string tela = Executa("click 160 220", "frame");
		Assert.Contains("label \"You already  have learned this skill\"", tela);
		Assert.DoesNotContain("Pack of Unlock US$", tela);
	}

	[Fact]
	public void PowerBarSelectsTheTappedSlot(){
		// Fire must be available before the bar is drawn for the click at 419,630 to select slot
		// 0.
		cena.gameManager.GetPoder(0).disponivel = true;
		Executa("frame", "click 419 630");
		Assert.Same(cena.gameManager.GetPoder(0), cena.gameManager.poderSelecionado);
		string tela = Executa("frame");
		Assert.Contains("texture fire_sel", tela);
		Assert.Contains("texture pw00 (463.9, 579.7", tela);
	}

	[Fact]
	public void PackOfferReachesBillingAndLeavesAllLocked(){
		// The billing plugin here buys nothing, so tigerpackbuy stays false and no key is saved.
		string tela = Executa("open skills", "level 20", "click 160 220", "click 100 700", "frame");
		Assert.True(cena.gameManager.flagCompra);
		Assert.Contains("IABAndroid.init", tela);
		Assert.False(cena.gameManager.tigerpackbuy);
		Assert.False(PlayerPrefs.HasKey(TGameManager.TIGERPACK));
		Assert.DoesNotContain("button \"Learn\"", tela);
	}
}
