// Does the host's part for the mapping dialog: opens it on the SQLite file given as argument and
// shows it as text, reading commands from the console until the dialog closes.
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using CYLATRO.Database;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Angebotsmapping;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.UI;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using Microsoft.Extensions.DependencyInjection;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: Example.exe DATABASE_FILE");
    return 1;
}
// Set before any service is built or resolved. Connections handed out through Current open the
// file named by args[0].
DbConnectionManager.Current = new DbConnectionManager(args[0]);

var services = new ServiceCollection();
new AngebotsmappingModule().Configure(new ServiceCollectionTypeRegistrar(services));
// Registered as an open generic, so any IListViewController<T> requested by the module's types
// resolves to ListViewController<T>.
services.AddTransient(typeof(IListViewController<>), typeof(ListViewController<>));
// A single console implementation (below) answers every question the dialog asks.
services.AddSingleton<IMessageWindowService, ConsoleMessageWindowService>();
using var provider = services.BuildServiceProvider();

var dialog = provider.GetRequiredService<IAngebotsmappingDialogController>();
var window = new DialogWindow(dialog);
// Open runs the dialog's Initialize before anything is read from it.
window.Open();
// The cast holds only while the module binds the contract to AngebotsmappingDialogController; any
// other binding throws InvalidCastException here.
var viewModel = ((AngebotsmappingDialogController)dialog).DialogContentController.ViewModel;
var list = viewModel.MappingListViewModel;
// Properties without the attribute give null and are left out. The columns keep the order in which
// GetProperties returns them.
var columns = typeof(MappingViewModel).GetProperties()
    .Where(property => property.GetCustomAttribute<ListViewColumnSettingsAttribute>()?.Visible == true).ToList();

Console.WriteLine($"{dialog.HeaderInformation.Title} - {dialog.HeaderInformation.SubTitle}");
var size = dialog.DefaultWindowSettings.FixedSize;
// FixedSize is nullable; the pattern matches only when it has a value, e.g. 1000 x 800 prints
// "Window: 1000 x 800, fixed".
Console.WriteLine(size is { } fixedSize ? $"Window: {fixedSize.Width} x {fixedSize.Height}, fixed" : "Window: resizable");
for (var i = 0; i < dialog.DialogCommands.Count; i++)
{
    // Commands are numbered from 1, so "press 1" names DialogCommands[0].
    Console.WriteLine($"[{i + 1}] {dialog.DialogCommands[i].Caption}");
}
ShowGrid();

// Ends when a pressed command closes the dialog, or when ReadLine returns null at the end of
// input.
while (!window.IsClosed && Console.ReadLine() is { } line)
{
    var words = line.Split([' '], StringSplitOptions.RemoveEmptyEntries);
    // A word that is not a number becomes 0, which then fails the range checks of select and
    // press. E.g. "select 2 x" gives [2, 0] and falls to Unknown command.
    var numbers = words.Skip(1).Select(word => int.TryParse(word, out var number) ? number : 0).ToList();
    switch (words.FirstOrDefault())
    {
        case "search":
            // Takes the rest of the trimmed line, so inner spaces stay: "search  blue mug " sets
            // "blue mug". A bare "search" sets an empty string.
            viewModel.SearchBox = line.Trim().Substring("search".Length).Trim();
            break;
        // The or belongs to the pattern on words[1], so only exactly "on" or "off" is taken.
        // Anything else falls to default.
        case "unmapped" when words.Length == 2 && words[1] is "on" or "off":
            viewModel.ShowUnmapped = words[1] == "on";
            break;
        // All is true for an empty list, so a bare "select" clears the selection. "select 1 3"
        // selects rows 1 and 3.
        case "select" when numbers.All(number => number >= 1 && number <= list.Items.Count):
            list.SelectedItems.Clear();
            numbers.ForEach(number => list.SelectedItems.Add(list.Items[number - 1]));
            break;
        case "press" when numbers.Count == 1 && numbers[0] >= 1 && numbers[0] <= dialog.DialogCommands.Count:
            window.Press(dialog.DialogCommands[numbers[0] - 1]);
            break;
        default:
            Console.WriteLine($"Unknown command: {line}");
            break;
    }
    // After a closing command, the grid is not printed again.
    if (!window.IsClosed)
    {
        ShowGrid();
    }
}
Console.WriteLine(window.IsClosed ? "Dialog closed." : "End of input.");
return 0;

void ShowGrid()
{
    // Header names come from each visible column's DisplayAttribute, so each such property needs
    // [Display] or this line throws.
    Console.WriteLine("    " + string.Join(" | ", columns.Select(column => column.GetCustomAttribute<DisplayAttribute>().GetName())));
    for (var i = 0; i < list.Items.Count; i++)
    {
        var selected = list.SelectedItems.Contains(list.Items[i]) ? "*" : " ";
        // Selected rows start with *, and the row number is right-aligned in two places: row 3
        // selected prints "* 3 ". A null value prints as empty.
        Console.WriteLine($"{selected}{i + 1,2} " + string.Join(" | ", columns.Select(column => column.GetValue(list.Items[i]) ?? "")));
    }
}

/// <summary>
/// Prints the question with its caption and reads the answer from the console.
/// </summary>
class ConsoleMessageWindowService : IMessageWindowService
{
    public DialogResult ShowMessage(string text, string caption, MessageBoxButton buttons)
    {
        Console.WriteLine($"{caption}: {text} [j/n]");
        // Only "j" or "y", ignoring case and surrounding spaces, answers Yes. Anything else, and
        // end of input, answers No. The buttons argument is not read.
        return Console.ReadLine()?.Trim().ToLower() is "j" or "y" ? DialogResult.Yes : DialogResult.No;
    }
}
