/*
 * Shifts the sorting order of every renderer under this object, inactive ones included, by num,
 * and records the last renderer's new order.
 */
using UnityEngine;

public class AddRenderLayer : MonoBehaviour
{
    public static AddRenderLayer main;
    public Renderer[] render;
    public int addLayer = 0;
    public int CurrentLayer;


    public void AddLayer(int num)
    {
        render = transform.GetComponentsInChildren<Renderer>(true);

        for (int i = 0; i < render.Length; i++)
        {
            render[i].sortingOrder += num;
            CurrentLayer = render[i].sortingOrder;
        }
    }
}
