/*
 * Declares a key/value callback delegate and three option-value requirement levels.
 */
namespace NDesk.Options {
    public delegate void OptionAction <TKey, TValue> (TKey key, TValue value);

    public enum OptionValueType {
        None,
        Optional,
        Required,
    }
}
