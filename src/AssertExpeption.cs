/*
 * Exception type carrying an optional message and adding no behaviour.
 */
using System;

public class AssertExpeption : Exception
{
    public AssertExpeption() { }
    public AssertExpeption(string inMsg) : base(inMsg) { }
}
