/*
 * Marks whether a craftable item is available by recolouring the first active Text found on this
 * object or its children: white when available, red when not.
 */
using UnityEngine;
using UnityEngine.UI;

public  class ItemToCraft : MonoBehaviour 
{
    #region Параметры для редактирования в редакторе Unity.
    public ushort NumItem;
    public ushort QuantityOfItem;
    #endregion

    #region Начальные параметры.

    void Start()
    {

    }
    #endregion

    #region Отмечает итем доступным.
    public void ItemToCraftAval()
    {
        GetComponentInChildren<Text>().color = Color.white;
    }
    #endregion

    #region Отмечает итем недоступным.
    public void ItemToCraftNOTAval()
    {
        GetComponentInChildren<Text>().color = Color.red;
    }
    #endregion
}
