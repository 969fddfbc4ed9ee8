/*
 * A plain exception type that carries no message or inner exception.
 */
using System;

public class T20UnparseableTypeException : Exception
{
    public T20UnparseableTypeException()
    {
        
    }
}
