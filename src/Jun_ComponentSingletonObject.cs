/*
 * Each subclass T gets its own static instance, set to the last object of T to run Awake. Show and
 * Hide just activate or deactivate that object's GameObject.
 */
using UnityEngine;

/// <summary>
/// 组件单例基类：Awake时记录实例，Show/Hide开关所在物体
/// </summary>
public class Jun_ComponentSingletonObject<T> : MonoBehaviour where T : Jun_ComponentSingletonObject<T>
{
    /// <summary>
    /// 当前实例
    /// </summary>
    public static T instance;

    public virtual void Awake()
    {
        instance = this as T;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
