/*
 * Contract for deciding whether a given string value is valid, returning true or false.
 */
namespace Session {
    public interface IValidator {
        bool IsValid(string value);
    }
}
