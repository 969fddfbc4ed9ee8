/*
 * A bare exception type with no message and no inner exception.
 */
using System;

public class T20ShouldNotBeHereException : Exception
{
    public T20ShouldNotBeHereException()
    {
        
    }
}
