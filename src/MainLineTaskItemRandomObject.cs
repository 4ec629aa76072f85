/*
 * Wraps a PRIMARY_PATH row as a RandomObject whose Weight is parsed from the row's weight string.
 */
using UnityEngine;
using cylemex;
public class MainLineTaskItemRandomObject : RandomObject
{

    private PRIMARY_PATH item;
    public MainLineTaskItemRandomObject(PRIMARY_PATH item) {
        Item = item; Weight = int.Parse(item.weight);
    }
    public PRIMARY_PATH Item
    {
        get { return item; }
        set { item = value; }
    }
}
