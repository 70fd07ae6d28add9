/*
 * Shows an item's count: on Start, and again whenever UpdateQuantityOfItem is called after
 * QuantityOfItem changes, it writes the number into the first active Text found on this object or
 * its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
    #region Параметры для редактирования в редакторе Unity.
    public ushort NumberItem;
    public ushort QuantityOfItem;
    #endregion

    #region Текущие параметры для отслеживания Итема.
    void Start()
    {
        UpdateQuantityOfItem();
    }
    #endregion

    #region Обновляет количество итема в вещмешке.

    public void UpdateQuantityOfItem()
    {
        transform.GetComponentInChildren<Text>().text = QuantityOfItem.ToString();
    }
    #endregion
}
