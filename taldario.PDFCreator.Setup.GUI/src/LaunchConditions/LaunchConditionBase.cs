/*
 * Base for checks run before installing: each gets its texts from the translation factory and
 * returns an exit reason, where Success lets the setup go on.
 */
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public abstract class LaunchConditionBase
    {
        protected LaunchConditionBase(ITranslationFactory translationFactory)
        {
            Translation = translationFactory.CreateTranslation<LaunchConditionTranslation>();
        }

        protected LaunchConditionTranslation Translation { get; }

        public abstract ExitReason CheckCondition(bool isInteractive);
    }
}
