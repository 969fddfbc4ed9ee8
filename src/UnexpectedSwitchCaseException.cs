/*
 * An exception named for a switch that reaches an unhandled case; it carries no message.
 */
using System;

public class UnexpectedSwitchCaseException : Exception
{
    public UnexpectedSwitchCaseException()
    {
    }
}
