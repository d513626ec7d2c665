/*
 * Starts payment for product 12, and on cancel hides every object in Bgs; Scene01GamePropGetSet
 * also calls the cancel after that purchase.
 */
using UnityEngine;

public class UIGetLevelPayBtn : MonoBehaviour
{

    public GameObject[] Bgs;
    
    public void OnBtnPay12()
    {
        ExternalAndroidController.Inter.OBLB("12");
        Debug.Log("Unity========= 开始调用支付；商品编号12");
    }
    public void OnBtnCancel()
    {
        foreach (var i in Bgs)
        {
            i.SetActive(false);
        }
    }
}
