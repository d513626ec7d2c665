using UnityEngine;

public class FirstOpenGameUI : MonoBehaviour
{
    
    
    
    // Start is called before the first frame update
    void Start()
    {
        // Reading Inter here creates and initialises the controller if nothing has done so yet.
        if (ExternalAndroidController.Inter.FirstOpenGame)
        {
            if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.GUANGGAOBAO)
            {
               
            }
        }
    }

}
