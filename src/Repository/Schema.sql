-- The tables and columns that MappingRepository reads and deletes from.
CREATE TABLE pf_amazon_angebot_mapping (kArtikel INT, cSellerSKU NVARCHAR(255), kUser INT);
CREATE TABLE pf_amazon_angebot (cSellerSKU NVARCHAR(255));
CREATE TABLE tArtikel (kArtikel INT, cArtNr NVARCHAR(255));
CREATE TABLE tArtikelBeschreibung (kArtikel INT, kSprache INT, kShop INT, kPlattform INT, cName NVARCHAR(255));
CREATE TABLE tSpracheUsed (kSprache INT, nStandard TINYINT);
CREATE TABLE pf_user (kUser INT, cName NVARCHAR(255));
