-- Stand-in for the main ESIR application's database: only the licence record that EsirAnalizer reads, with one licensed installation.
CREATE TABLE IF NOT EXISTS License (Id INTEGER PRIMARY KEY, LicenseData TEXT NOT NULL);
INSERT OR IGNORE INTO License (Id, LicenseData) VALUES (1, 'ESIR-STANDIN-INSTALLATION-0001');
