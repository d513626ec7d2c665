/*
 * Clears every PlayerPrefs key when the component is reset in the editor or when DeleteAllData is
 * called.
 */
using UnityEngine;

public class DeleteAllPlayerPrefs : MonoBehaviour
{

    private void Reset()
    {
       PlayerPrefs.DeleteAll();
    }

   public void DeleteAllData()
   {
       PlayerPrefs.DeleteAll();
   }
}
