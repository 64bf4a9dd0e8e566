/*
 * Exception raised with a message only; it adds no fields of its own.
 */
namespace       Pelsalia.General.Serialization
{
using Pelsalia.General;
using System;
using Pelsalia.General.Serialization;

public class OptimizationException : Exception {
    public OptimizationException(string message): base(message) {}
}

}
