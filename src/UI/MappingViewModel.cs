/*
 * Wraps one mapping aggregate as a list row. Each visible column property reads and writes
 * straight through to the aggregate, so edits change the same object that a delete later uses.
 * Display attributes take the column headers from the resource class, and ListViewColumnSettings
 * sets the column widths: 520 for the article name and 160 for each of the others.
 */
using System.ComponentModel.DataAnnotations;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Domain;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI.Resources;
using CYLATRO.Wawi.ListView.Contracts.Annotations;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI;

public class MappingViewModel : DeprecatedViewModelBase
{
    private readonly MappingAggregate _mappingAggregate;

    [Display(ResourceType = typeof(AngebotsmappingResources), Name = nameof(AngebotsmappingResources.List_Header_ArticleName))]
    [ListViewColumnSettings(true, true, 9999, double.NaN, ColumnWidth = 520)]
    public string? ArticleName
    {
        get => _mappingAggregate.ArticleName;
        set => _mappingAggregate.ArticleName = value;
    }

    [Display(ResourceType = typeof(AngebotsmappingResources), Name = nameof(AngebotsmappingResources.List_Header_AmazonSku))]
    [ListViewColumnSettings(true, true, 9999, double.NaN, ColumnWidth = 160)]
    public string? AmazonSku
    {
        get => _mappingAggregate.AmazonSku;
        set => _mappingAggregate.AmazonSku = value;
    }

    [Display(ResourceType = typeof(AngebotsmappingResources), Name = nameof(AngebotsmappingResources.List_Header_Sku))]
    [ListViewColumnSettings(true, true, 9999, double.NaN, ColumnWidth = 160)]
    public string? Sku
    {
        get => _mappingAggregate.Sku;
        set => _mappingAggregate.Sku = value;
    }
    
    [Display(ResourceType = typeof(AngebotsmappingResources), Name = nameof(AngebotsmappingResources.List_Header_Username))]
    [ListViewColumnSettings(true, true, 9999, double.NaN, ColumnWidth = 160)]
    public string? UserName
    {
        get => _mappingAggregate.UserName;
        set => _mappingAggregate.UserName = value;
    }

    public MappingViewModel(MappingAggregate mappingAggregate)
    {
        // Keeps a reference to the given aggregate rather than a copy.
        _mappingAggregate = mappingAggregate;
    }
    
    /// <summary>
    /// Hidden from the generated columns; the controller uses it to map selected rows back to
    /// aggregates for deletion and to drop deleted rows from the local list.
    /// </summary>
    [Display(AutoGenerateField = false)]
    [ListViewColumnSettings(false, true, 9999)]
    public MappingAggregate MappingAggregate => _mappingAggregate;
}
