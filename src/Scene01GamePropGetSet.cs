/*
 * Handles payment results for a scene. Code 9 adds one of each of three boosters and loads build
 * scene 3. Code 12 saves the KaiQiBaChang flag and closes the windows of a UIGetLevelPayBtn, which
 * must sit on the same object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene01GamePropGetSet : MonoBehaviour
{
    public void CloseBGWind(string i)
    {
        if (i == "9")
        {
            PlayerPrefs.SetInt("BoosterCountClearWind",PlayerPrefs.GetInt("BoosterCountClearWind")+1);
            PlayerPrefs.SetInt("BoosterCountMaxZoom",PlayerPrefs.GetInt("BoosterCountMaxZoom")+1);
            PlayerPrefs.SetInt("BoosterCountScoreBouns",PlayerPrefs.GetInt("BoosterCountScoreBouns")+1);
            Debug.Log("支付成功发放商品");
            SceneManager.LoadScene(3);
        }
        else if(i == "12")
        {
            PlayerPrefs.SetInt("KaiQiBaChang",1);
            gameObject.GetComponent<UIGetLevelPayBtn>().OnBtnCancel();
        }
    }



}
