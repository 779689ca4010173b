/*
 * Mutable struct pairing a double value with a label, whose default is null.
 */
namespace Platform {
    public struct Reading {
        public double Value;
        public string Label;
    }
}
