/*
 * One car slot in car selection: SetData stores the id and loads its icon from the car atlas,
 * RefreshData shows the lock, and SetSelect shows the highlight.
 */
using Ppt;
using UnityEngine;
using UnityEngine.UI;

public class CarSelectCarItem : MonoBehaviour
{
    public int carId;
    public Image carImage;
    public GameObject lockGO;
    public GameObject selectGO;

    public void SetData(int id)
    {
        carId = id;
        carImage.sprite = AtlasManager.Instance.GetSprite(AtlasType.CarAtlas, CarData.Instance.GetIcon(id));
    }

    /// <summary>
    /// Cars above MaxCarId are locked.
    /// </summary>
    public void RefreshData()
    {
        // With MaxCarId 3, cars 1 to 3 show unlocked and car 4 shows lockGO.
        lockGO.SetActive(carId > PlayerData.Instance.MaxCarId);
    }

    public void SetSelect(bool isSelect)
    {
        selectGO.SetActive(isSelect);
    }
}
