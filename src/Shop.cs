/*
 * Public fields give each shop entry a type, title, description and price.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    public ShopType shopType;   

    public string title;
    public string description;
    public int price;

}
