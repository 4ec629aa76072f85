using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws an effect's renderers relative to an actor's sort layer: each renderer keeps the order it
/// was made with, and AddLayer sets it to that order plus the actor's base layer.
/// </summary>
public class CombatRenderLayer : MonoBehaviour
{
    private Dictionary<Renderer, int> baseOrders;

    public void AddLayer(int baseLayer)
    {
        if (baseOrders == null)
        {
            baseOrders = new Dictionary<Renderer, int>();
        }
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            int order;
            if (!baseOrders.TryGetValue(renderers[i], out order))
            {
                order = renderers[i].sortingOrder;
                baseOrders.Add(renderers[i], order);
            }
            renderers[i].sortingOrder = order + baseLayer;
        }
    }
}
