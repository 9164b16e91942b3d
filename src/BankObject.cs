/*
 * Serializable data for one bank offer: item kind, sprite, two currency amounts, flags and price
 * text.
 */
using System;
using UnityEngine;
[Serializable]
public class BankObject
{
    public BankItemEnum bankenum;

    public Sprite MoneyTexture;

    public int FakeCurrency;

    public int RealCurrency;

    public bool BigSale;

    public bool MostPopular;

    public string price;
}
