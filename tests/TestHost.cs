using CYLATRO.Database;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Angebotsmapping;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.UI;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.ListView.Contracts;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.Tests;

/// <summary>
/// Does the host's part: a temporary database made from the schema file, the module's registrations
/// with the host's services, and the dialog resolved and opened in a dialog window.
/// </summary>
public sealed class TestHost : IMessageWindowService, IDisposable
{
    private readonly string _databaseFile = Path.GetTempFileName();

    public TestHost(Action<TestHost>? seed = null)
    {
        Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
        (seed ?? SeedExample)(this);
        DbConnectionManager.Current = new DbConnectionManager(_databaseFile);

        var services = new ServiceCollection();
        new AngebotsmappingModule().Configure(new ServiceCollectionTypeRegistrar(services));
        services.AddTransient(typeof(IListViewController<>), typeof(ListViewController<>));
        services.AddSingleton<IMessageWindowService>(this);
        Provider = services.BuildServiceProvider();
    }

    public ServiceProvider Provider { get; }
    public DialogResult Answer { get; set; } = DialogResult.Yes;
    public List<string> Questions { get; } = [];

    /// <summary>
    /// Resolves the dialog through its contract and opens it.
    /// </summary>
    public (IAngebotsmappingDialogController Dialog, DialogWindow Window) Open()
    {
        var dialog = Provider.GetRequiredService<IAngebotsmappingDialogController>();
        var window = new DialogWindow(dialog);
        window.Open();
        return (dialog, window);
    }

    public static AngebotsmappingViewModel ViewModel(IAngebotsmappingDialogController dialog) =>
        ((AngebotsmappingDialogController)dialog).DialogContentController.ViewModel;

    public static List<string?> Skus(IAngebotsmappingDialogController dialog) =>
        ViewModel(dialog).MappingListViewModel.Items.Select(row => row.AmazonSku).OrderBy(sku => sku).ToList();

    public DialogResult ShowMessage(string text, string caption, MessageBoxButton buttons)
    {
        Questions.Add(caption + ": " + text);
        return Answer;
    }

    /// <summary>
    /// Runs the statement on the database file, binding the values to @p0, @p1, ...
    /// </summary>
    public void Execute(string sql, params object?[] values)
    {
        using var connection = new SqliteConnection("Data Source=" + _databaseFile);
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        for (var i = 0; i < values.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
        }
        command.ExecuteNonQuery();
    }

    public void AddMapping(int articleId, string? sellerSku, int userId) =>
        Execute("INSERT INTO pf_amazon_angebot_mapping VALUES (@p0, @p1, @p2)", articleId, sellerSku, userId);

    /// <summary>
    /// Two languages, German (2) the standard; two articles with names in both; two users; an
    /// offer for OFFER-2; links to both articles and one to a missing article.
    /// </summary>
    private static void SeedExample(TestHost host)
    {
        host.Execute("INSERT INTO tSpracheUsed VALUES (@p0, @p1), (@p2, @p3)", 1, 0, 2, 1);
        host.Execute("INSERT INTO tArtikel VALUES (@p0, @p1), (@p2, @p3)", 10, "A-100", 11, "B-200");
        const string description = "INSERT INTO tArtikelBeschreibung VALUES (@p0, @p1, @p2, @p3, @p4)";
        host.Execute(description, 10, 2, 0, 1, "Blauer Becher");
        host.Execute(description, 10, 1, 0, 1, "Blue mug");
        host.Execute(description, 11, 2, 0, 1, "Roter Teller");
        host.Execute("INSERT INTO pf_user VALUES (@p0, @p1), (@p2, @p3)", 1, "Anna", 2, "Bernd");
        host.Execute("INSERT INTO pf_amazon_angebot VALUES (@p0)", "OFFER-2");
        host.AddMapping(10, "SKU-1", 1);
        host.AddMapping(11, "OFFER-2", 2);
        host.AddMapping(99, "GONE-3", 2);
    }

    public void Dispose()
    {
        Provider.Dispose();
        File.Delete(_databaseFile);
    }
}
