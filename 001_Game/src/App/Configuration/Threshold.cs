/*
 * Enum of three named integer values, First through Second, numbered 0 to 2.
 */
namespace App.Configuration {
    public enum Threshold {
        First,
        FirstAlias,
        Second,
    }
}
