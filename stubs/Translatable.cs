// Stand-in for the Translatable package, which can't be had here: no translation files ship with
// the setup, so the factory hands out the translation class with its default texts.
namespace Translatable
{
    public interface ITranslationFactory
    {
        T CreateTranslation<T>() where T : new();
    }

    public class DefaultTranslationFactory : ITranslationFactory
    {
        public T CreateTranslation<T>() where T : new() => new T();
    }
}
