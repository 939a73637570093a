/*
 * Feeds each standard-input line to one Cena as a command until input ends.
 */
using System;

Cena cena = new Cena();
string linha;
while ((linha = Console.ReadLine()) != null) cena.Comando(linha);
