// Stand-in for the setup's message window, which is WPF in the product and is not rebuilt here: it
// prints the message with its choices on the console and reads the answer line. Compiled into the
// setup exe, since it answers the exe's own interactions.
using System;
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.Obsidian
{
    public class ConsoleInteractionInvoker : IInteractionInvoker
    {
        public void Invoke(MessageInteraction interaction)
        {
            var yesNo = interaction.Buttons == MessageOptions.YesNo;
            var choices = yesNo ? new[] { "Yes", "No" } : new[] { "More info", "Cancel" };

            Console.WriteLine(interaction.Icon + ": " + interaction.Text);
            Console.Write(choices[0] + "/" + choices[1] + "? ");
            var answer = (Console.ReadLine() ?? "").Trim();

            // Any start of the first choice ("y", "more") picks it; anything else picks the second.
            var first = answer.Length > 0 && choices[0].StartsWith(answer, StringComparison.OrdinalIgnoreCase);
            if (yesNo)
                interaction.Response = first ? MessageResponse.Yes : MessageResponse.No;
            else
                interaction.Response = first ? MessageResponse.MoreInfo : MessageResponse.Cancel;
        }
    }
}
