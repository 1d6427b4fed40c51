/*
 * Reads and deletes rows of the Amazon offer-mapping table, each call opening its own short-lived
 * connection from the current connection manager. Load and LoadUnmapped run the same join, adding
 * the article number, the standard-language article name and the user name. LoadUnmapped keeps
 * only mappings whose seller SKU does not appear in the offer table. DeleteByAggregateList removes
 * rows that match article, seller SKU and user together, one statement per batch.
 */
using CYLATRO.Database;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Domain;
using CYLATRO.Shared.Extensions;
using System.Data;
using Microsoft.Data.SqlClient;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.Repository;

public static class MappingRepository
{
    public static IList<MappingAggregate> Load()
    {
        List<MappingAggregate> resultList = [];
        using var connection = DbConnectionManager.Current.GetDbConnection();
        connection.Open();
        
        // The LEFT JOINs keep a mapping even when its article, description or user row is missing,
        // leaving those fields null; the description is limited to the standard language, shop 0
        // and platform 1.
        const string sql =
        """

        SELECT pf_amazon_angebot_mapping.kArtikel,
            tArtikel.cArtNr,
        	pf_amazon_angebot_mapping.cSellerSKU,
        	pf_amazon_angebot_mapping.kUser,
        	tArtikelBeschreibung.cName as articleName,
        	pf_user.cName as userName
        FROM dbo.pf_amazon_angebot_mapping
        JOIN dbo.tSpracheUsed ON tSpracheUsed.nStandard = 1
        LEFT JOIN dbo.tArtikel ON tArtikel.kArtikel = pf_amazon_angebot_mapping.kArtikel
        LEFT JOIN dbo.tArtikelBeschreibung ON tArtikelBeschreibung.kArtikel = tArtikel.kArtikel
            AND tArtikelBeschreibung.kSprache = tSpracheUsed.kSprache
        	AND tArtikelBeschreibung.kShop = 0
        	AND tArtikelBeschreibung.kPlattform = 1 --Wawi
        LEFT JOIN dbo.pf_user ON pf_user.kUser = pf_amazon_angebot_mapping.kUser
        """
        ;
        
        resultList.AddRange(connection.Query<MappingAggregate>(sql));
        
        return resultList;
    }
    
    public static IList<MappingAggregate> LoadUnmapped()
    {
        List<MappingAggregate> resultList = [];
        using var connection = DbConnectionManager.Current.GetDbConnection();
        connection.Open();
        
         // This is the same query as Load, plus a filter that drops mappings whose seller SKU
         // already exists in the offer table.
         const string sql = 
         """

         SELECT pf_amazon_angebot_mapping.kArtikel,
             tArtikel.cArtNr,
         	pf_amazon_angebot_mapping.cSellerSKU,
         	pf_amazon_angebot_mapping.kUser,
         	tArtikelBeschreibung.cName as articleName,
         	pf_user.cName as userName
         FROM dbo.pf_amazon_angebot_mapping
         JOIN dbo.tSpracheUsed ON tSpracheUsed.nStandard = 1
         LEFT JOIN dbo.tArtikel ON tArtikel.kArtikel = pf_amazon_angebot_mapping.kArtikel
         LEFT JOIN dbo.tArtikelBeschreibung ON tArtikelBeschreibung.kArtikel = tArtikel.kArtikel
         	AND tArtikelBeschreibung.kSprache = tSpracheUsed.kSprache
         	AND tArtikelBeschreibung.kShop = 0
         	AND tArtikelBeschreibung.kPlattform = 1 --Wawi
         LEFT JOIN dbo.pf_user ON pf_user.kUser = pf_amazon_angebot_mapping.kUser
         WHERE pf_amazon_angebot_mapping.cSellerSKU NOT IN (
             SELECT pf_amazon_angebot.cSellerSKU FROM pf_amazon_angebot
         )
         """;
        
        resultList.AddRange(connection.Query<MappingAggregate>(sql));
        
        return resultList;
    }
    
    public static void DeleteByAggregateList(IList<MappingAggregate> aggregateList)
    {
        using var connection = DbConnectionManager.Current.GetDbConnection();
        connection.Open();

        // With sets of 200 aggregates, one statement carries 600 parameters, which stays within
        // SQL Server's cap of 2100 parameters per request.
        foreach (var aggregatesToDelete in aggregateList.InSetsOf(200))
        {
            // The counter restarts for each batch, so parameter names only need to be unique
            // within one statement; because it is incremented in the first Add, all three
            // parameters of an aggregate share a number, e.g. the second gets @articleId2, @sku2
            // and @userId2.
            var paramCounter = 0;
            List<SqlParameter> paramList = [];
            // Select is lazy, so paramList is filled only while Aggregate enumerates the clauses,
            // and that happens before the SQL text is built and executed.
            var whereClause = aggregatesToDelete.Select(aggregate =>
            {
                paramList.Add(new SqlParameter($"articleId{++paramCounter}", SqlDbType.Int) { Value = aggregate.ArticleId });
                paramList.Add(new SqlParameter($"sku{paramCounter}", SqlDbType.VarChar) { Value = aggregate.AmazonSku });
                paramList.Add(new SqlParameter($"userId{paramCounter}", SqlDbType.Int) { Value = aggregate.UserId });
                
                return
                    "(pf_amazon_angebot_mapping.kArtikel = @articleId" + paramCounter +
                    " AND pf_amazon_angebot_mapping.cSellerSKU = @sku" + paramCounter +
                    " AND pf_amazon_angebot_mapping.kUser = @userId" + paramCounter + ")";
            })
            .Aggregate((accumulated, clause) => clause + " OR " + accumulated);
            
            var sql = 
            $"""

            DELETE FROM dbo.pf_amazon_angebot_mapping
            WHERE {whereClause}
            """;
        
            // Batches run as separate statements on the one open connection, with no transaction
            // spanning them.
            connection.ExecuteNonQuery(sql, paramList);
        }
    }
}
