/*
 * Holds the group index that UI_HuntUI assigns to each group button and reads back when that
 * button is clicked.
 */
using UnityEngine;

public class UI_Hunt_GroupUI : MonoBehaviour 
{
    /// <summary>
    /// 组别ID
    /// </summary>
    private int m_id;
    public int groupID
    {
        get
        {
            return m_id;
        }
    }
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    public void SetGroupID(int id)
    {
        m_id = id;
    }
}
