/*
 * Holds one offer-mapping row: the link from an article to an Amazon seller SKU and a user, plus
 * the article number, article name and user name joined in for display. Every setter goes through
 * SetField from the change-tracking base. The Column names match the columns and aliases selected
 * by the repository queries.
 */
using CYLATRO.Shared.ChangeTracking;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.Domain;
public class MappingAggregate : ChangeTrackableBase
{
    private int _articleId;
    private string? _amazonSku;
    private string? _sku;
    private int _userId;
    private string? _articleName;
    private string? _userName;


    /// <summary>
    /// Read from the link itself, so it is set even when the article no longer exists.
    /// </summary>
    [Column("kArtikel", TypeName = "int")]
    public int ArticleId
    {
        get => _articleId;
        set => SetField(ref _articleId, value);
    }

    /// <summary>
    /// Comes from the joined article table, so it is null when the linked article row is missing;
    /// ArticleName and UserName come from left joins too and can be null the same way.
    /// </summary>
    [Column("cArtNr", TypeName = "nvarchar")]
    public string? Sku
    {
        get => _sku;
        set => SetField(ref _sku, value);
    }

    [Column("cSellerSKU", TypeName = "nvarchar")]
    public string? AmazonSku
    {
        get => _amazonSku;
        set => SetField(ref _amazonSku, value);
    }

    [Column("kUser", TypeName = "int")]
    public int UserId
    {
        get => _userId;
        set => SetField(ref _userId, value);
    }

    [Column("articleName", TypeName = "nvarchar")]
    public string? ArticleName
    {
        get => _articleName;
        set => SetField(ref _articleName, value);
    }
    
    [Column("userName", TypeName = "nvarchar")]
    public string? UserName
    {
        get => _userName;
        set => SetField(ref _userName, value);
    }
}
