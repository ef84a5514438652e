/*
 * Holds a language code and its display name as two settable strings.
 */
namespace CommMesssages
{
    public class Language
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
