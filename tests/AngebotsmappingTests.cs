/*
 * Drives the mapping module the way the host would, through a TestHost. Each test builds a fresh
 * temporary database, lets the module register its types, resolves the dialog by its contract and
 * opens it in a DialogWindow. The checks then go through the dialog's view model, its list and its
 * commands, and through MappingRepository against the seeded rows. Skus returns the listed seller
 * SKUs sorted, so the row order in the grid does not matter.
 */
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.UI;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Repository;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using static CYLATRO.Wawi.Amazon.Angebotsmapping.Tests.TestHost;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.Tests;

/// <summary>
/// One test a job, through the module as the host joins it. The tests share DbConnectionManager.Current,
/// so they stay in this one class and run one after another.
/// </summary>
public class AngebotsmappingTests
{
    [Fact]
    public void Host_resolves_the_dialog_contract_from_the_module()
    {
        using var host = new TestHost();

        // The binding from the contract to this class comes from the module's own registrations;
        // the test adds only the host's services.
        Assert.IsType<AngebotsmappingDialogController>(host.Provider.GetRequiredService<IAngebotsmappingDialogController>());
    }

    [Fact]
    public void Opening_shows_header_commands_fixed_window_and_the_unmapped_links()
    {
        using var host = new TestHost();
        var (dialog, _) = host.Open();

        Assert.Equal("Angebotsmapping", dialog.HeaderInformation.Title);
        Assert.Equal("Verknüpfungen zwischen Seller-SKU, Artikel und Benutzer", dialog.HeaderInformation.SubTitle);
        Assert.Equal(["Löschen", "Schließen"], dialog.DialogCommands.Select(command => command.Caption));
        Assert.Equal(new System.Windows.Size(1000, 800), dialog.DefaultWindowSettings.FixedSize);

        // On opening, the list shows only unmapped links. OFFER-2 has a row in pf_amazon_angebot
        // and is left out. GONE-3 points to article 99, which does not exist.
        var rows = ViewModel(dialog).MappingListViewModel.Items.OrderBy(row => row.AmazonSku).ToList();
        Assert.Equal(["GONE-3", "SKU-1"], rows.Select(row => row.AmazonSku));
        // The link to the missing article still shows its user, but its article name and number
        // are null.
        Assert.Equal((null, null, "Bernd"), (rows[0].ArticleName, rows[0].Sku, rows[0].UserName));
        // The name comes from the standard language (2, German), not "Blue mug".
        Assert.Equal(("Blauer Becher", "A-100", "Anna"), (rows[1].ArticleName, rows[1].Sku, rows[1].UserName));
    }

    [Fact]
    public void ShowUnmapped_switches_between_all_and_unmapped_links_keeping_the_search()
    {
        using var host = new TestHost();
        var (dialog, _) = host.Open();
        var viewModel = ViewModel(dialog);
        List<object> notified = [];
        // Records each notification in order: the new SearchBox text or the new ShowUnmapped
        // value.
        viewModel.PropertyChanged += (_, e) => notified.Add(e.PropertyName == nameof(viewModel.SearchBox) ? viewModel.SearchBox : viewModel.ShowUnmapped);

        viewModel.ShowUnmapped = false;
        Assert.Equal(["GONE-3", "OFFER-2", "SKU-1"], Skus(dialog));

        viewModel.SearchBox = "bernd";
        viewModel.ShowUnmapped = true;
        // "bernd" matches the user of both GONE-3 and OFFER-2. With the filter on, only GONE-3 is
        // left, so the search survives the switch.
        Assert.Equal(["GONE-3"], Skus(dialog));
        viewModel.ShowUnmapped = false;
        Assert.Equal(["GONE-3", "OFFER-2"], Skus(dialog));
        Assert.Equal([false, "bernd", true, false], notified);
    }

    [Fact]
    public void Search_matches_article_name_number_user_or_seller_sku_ignoring_case_also_beside_a_link_without_sku()
    {
        using var host = new TestHost();
        // A link to article 11 for user 1 (Anna) with a null seller SKU.
        host.AddMapping(11, null, 1);
        var (dialog, _) = host.Open();
        var viewModel = ViewModel(dialog);
        viewModel.ShowUnmapped = false;

        // "roter" matches the name Roter Teller of article 11, giving the SKU-less link (null
        // sorts first) and OFFER-2. "a-1" matches the number A-100. "ANNA" matches the user
        // despite the case. "gone" matches only the seller SKU GONE-3.
        foreach (var (search, expected) in new[] { ("roter", new[] { null, "OFFER-2" }), ("a-1", ["SKU-1"]), ("ANNA", [null, "SKU-1"]), ("gone", ["GONE-3"]) })
        {
            viewModel.SearchBox = search;
            Assert.Equal(expected, Skus(dialog));
        }
        viewModel.SearchBox = "";
        Assert.Equal(4, Skus(dialog).Count);
    }

    [Fact]
    public void Delete_asks_and_removes_the_selected_links_from_grid_and_table_without_closing()
    {
        using var host = new TestHost();
        var (dialog, window) = host.Open();
        var list = ViewModel(dialog).MappingListViewModel;
        var delete = dialog.DialogCommands[0];

        // With nothing selected, pressing delete asks no question.
        window.Press(delete);
        Assert.Empty(host.Questions);

        list.SelectedItems.Add(list.Items.Single(row => row.AmazonSku == "SKU-1"));
        host.Answer = DialogResult.No;
        // Answering No leaves all three links in the table.
        window.Press(delete);
        Assert.Single(host.Questions);
        Assert.Equal(3, MappingRepository.Load().Count);

        host.Answer = DialogResult.Yes;
        window.Press(delete);
        // Yes removes SKU-1. The grid, still in the unmapped view, shows only GONE-3, while
        // OFFER-2 stays in the table.
        Assert.Equal(["GONE-3"], Skus(dialog));
        Assert.Equal(["GONE-3", "OFFER-2"], MappingRepository.Load().Select(link => link.AmazonSku).OrderBy(sku => sku));
        Assert.False(window.IsClosed);

        // Answer is still Yes. The link whose article is missing is deleted as well.
        list.SelectedItems.Add(list.Items.Single(row => row.AmazonSku == "GONE-3"));
        window.Press(delete);
        Assert.Equal(["OFFER-2"], MappingRepository.Load().Select(link => link.AmazonSku));
    }

    [Fact]
    public void Close_closes_the_dialog()
    {
        using var host = new TestHost();
        var (dialog, window) = host.Open();

        // The second command is the host's close button, which closes without a question.
        window.Press(dialog.DialogCommands[1]);

        Assert.True(window.IsClosed);
    }

    [Fact]
    public void DeleteByAggregateList_deletes_more_than_one_batch_of_links()
    {
        // An empty seed, so the only rows are those inserted below.
        using var host = new TestHost(_ => { });
        host.Execute("INSERT INTO tSpracheUsed VALUES (@p0, @p1)", 1, 1);
        for (var i = 1; i <= 450; i++)
        {
            host.Execute("INSERT INTO tArtikel VALUES (@p0, @p1)", i, "A" + i);
            // 450 articles with one link each, spread over users 0, 1 and 2 by i % 3.
            host.AddMapping(i, "SKU-" + i, i % 3);
        }

        var links = MappingRepository.Load();
        // Deletes 449 links in one call. Only the link to article 7 should remain.
        MappingRepository.DeleteByAggregateList(links.Where(link => link.ArticleId != 7).ToList());

        Assert.Equal(["SKU-7"], MappingRepository.Load().Select(link => link.AmazonSku));
    }
}
