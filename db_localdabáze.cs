/*
 * Defines the in-memory tables the pages bind to, and the adapters that fill and change them in a
 * PostgreSQL database through Npgsql. db_localdabáze builds nine DataTables from short column
 * specs, so a DataGrid bound to one has its columns before any data arrives. Each adapter keeps
 * one list query that ends in a space and appends WHERE and ORDER BY text to it. TableAdapterBase
 * opens a fresh connection for every call and binds values in order as $1, $2, and so on; each
 * call fills a table, returns a new one, runs a statement or reads one value. Dates arrive as
 * culture short-date strings and are parsed before binding, and passwords are stored as salted
 * PBKDF2 hashes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using Npgsql;

namespace BP_IS
{
    /// <summary>
    /// The program's DataSet: one table for each list the pages show. The callers read the columns
    /// by position, in the order of the queries.
    /// </summary>
    public class db_localdabáze : DataSet
    {
        /// <summary>
        /// The lowercase names match what PostgreSQL returns for unquoted identifiers such as
        /// u.Jmeno and the alias Role, which is how Fill lines result columns up with these
        /// columns.
        /// </summary>
        public UzivateleDataTable Uzivatele { get; } = Tabulka(new UzivateleDataTable(), "Uzivatele", "id:Int32 jmeno prijmeni email telefon role");
        public InformaceDataTable Informace { get; } = Tabulka(new InformaceDataTable(), "Informace", "id:Int32 nadpis popis datumod:DateTime datumdo:DateTime prioritni:Boolean kun jmeno prijmeni");
        public JizdyDataTable Jizdy { get; } = Tabulka(new JizdyDataTable(), "Jizdy", "id:Int32 casod:DateTime casdo:DateTime misto poznamka kun jmenoklienta prijmeniklienta jmenozamestnance prijmenizamestnance");
        public KoneDataTable Kone { get; } = Tabulka(new KoneDataTable(), "Kone", "id:Int32 jmeno druh datumnarozeni:DateTime barva pohlavi poznamka");
        public KlientiDataTable Klienti { get; } = Tabulka(new KlientiDataTable(), "Klienti", "id:Int32 jmeno prijmeni telefon email poznamka");
        public PermiceDataTable Permice { get; } = Tabulka(new PermiceDataTable(), "Permice", "id:Int32 pocetjizd:Int32 platnostod:DateTime platnostdo:DateTime zaplaceno:Boolean id_klienta:Int32 prijmeni");
        public PredplatneDataTable Predplatne { get; } = Tabulka(new PredplatneDataTable(), "Predplatne", "id:Int32 platnostod:DateTime platnostdo:DateTime zaplaceno:Boolean id_uzivatele:Int32 jmeno prijmeni");
        /// <summary>
        /// Seven columns in the order of PlatbyTableAdapter's list query. Column 0 is the ID that
        /// the payments page reads.
        /// </summary>
        public PlatbyDataTable Platby { get; } = Tabulka(new PlatbyDataTable(), "Platby", "id:Int32 castka:Double datum:DateTime popis vydaj:Boolean jmeno prijmeni");
        public SluzbyDataTable Sluzby { get; } = Tabulka(new SluzbyDataTable(), "Sluzby", "id:Int32 datumod:DateTime datumdo:DateTime naplnprace pracoviste id_uzivatele:Int32 jmeno prijmeni");

        public db_localdabáze()
        {
            // Property initializers run before this body, so the nine tables already exist here
            // and are added under their TableNames.
            Tables.AddRange(new DataTable[] { Uzivatele, Informace, Jizdy, Kone, Klienti, Permice, Predplatne, Platby, Sluzby });
        }

        /// <summary>
        /// Names the table and gives it the columns of its lists, in their order ("name:Type", text
        /// where no type is given). A DataGrid makes its columns when it is first laid out, before
        /// the page fills the table on Loaded. Tables from GetData… hold the query's own columns.
        /// </summary>
        private static T Tabulka<T>(T table, string nazev, string sloupce) where T : DataTable
        {
            // Names must be unique within the set, or AddRange in the constructor throws.
            table.TableName = nazev;
            // Specs are split on single spaces. For example, "castka:Double" splits into castka
            // and Double, so Type.GetType("System.Double") gives the column type, while "popis"
            // has one part and becomes a string column.
            foreach (string sloupec in sloupce.Split(' '))
            {
                string[] cast = sloupec.Split(':');
                // Only type names from the System namespace fit here, such as Int32, DateTime,
                // Boolean and Double.
                table.Columns.Add(cast[0], cast.Length > 1 ? Type.GetType("System." + cast[1]) : typeof(string));
            }
            return table;
        }

        /// <summary>
        /// The indexer returns Rows[index], so callers write table[0] for the first row. An index
        /// past the last row throws IndexOutOfRangeException, as it does on an empty result.
        /// </summary>
        public class UzivateleDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class InformaceDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class JizdyDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class KoneDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class KlientiDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class PermiceDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class PredplatneDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class PlatbyDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
        public class SluzbyDataTable : DataTable { public DataRow this[int index] => Rows[index]; }
    }
}

namespace BP_IS.db_localdabázeTableAdapters
{
    /// <summary>
    /// Runs the adapters' SQL against the database named by the connection string "db_localdabáze"
    /// in the program's configuration. Values go in as the parameters $1, $2, … in order.
    /// </summary>
    public abstract class TableAdapterBase
    {
        /// <summary>
        /// Condition for a record valid today, compared as dates so times are ignored and inclusive
        /// at both ends: a span from the 1st to the 31st still counts on the 31st. The query must
        /// alias the table holding PlatnostOd and PlatnostDo as p.
        /// </summary>
        protected const string PlatnaDnes = "CURRENT_DATE BETWEEN p.PlatnostOd::date AND p.PlatnostDo::date";

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            // Parameters carry no names, so Npgsql binds them by position: $n is the nth value
            // wherever it appears in the SQL text. A null value becomes DBNull.Value and therefore
            // SQL NULL.
            foreach (object value in values)
                command.Parameters.Add(new NpgsqlParameter { Value = value ?? DBNull.Value });
            return command;
        }

        private static NpgsqlConnection Connection()
        {
            // Every call builds a new connection from the configured string. The entry must exist,
            // or ConnectionStrings returns null and reading ConnectionString throws.
            return new NpgsqlConnection(ConfigurationManager.ConnectionStrings["db_localdabáze"].ConnectionString);
        }

        /// <summary>Empties the table, then fills it with the rows of the query.</summary>
        protected static int Fill(DataTable table, string sql, params object[] values)
        {
            // Clearing first means a query with no matches shows no rows rather than the old ones,
            // and a failing query leaves the table empty.
            table.Clear();
            // The data adapter opens and closes the connection itself, and the result is the
            // number of rows added.
            using (NpgsqlConnection connection = Connection())
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(connection, sql, values)))
                return adapter.Fill(table);
        }

        protected static T GetData<T>(string sql, params object[] values) where T : DataTable, new()
        {
            // A fresh table has no preset columns, so all of the query's columns become its
            // columns in select order.
            T table = new T();
            Fill(table, sql, values);
            return table;
        }

        /// <summary>
        /// Returns the number of rows changed; a delete of an unknown ID returns 0 without an
        /// error.
        /// </summary>
        protected static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Connection())
            {
                connection.Open();
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        protected static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Connection())
            {
                connection.Open();
                // Returns the first column of the first row. The sum queries wrap SUM in COALESCE
                // so that an empty table gives 0, not DBNull.
                return Command(connection, sql, values).ExecuteScalar();
            }
        }

        /// <summary>A date that the caller made with ToShortDateString, in the current culture.</summary>
        protected static DateTime Datum(string text)
        {
            // Reverses ToShortDateString in the same culture; text in another format throws
            // FormatException.
            return DateTime.Parse(text, CultureInfo.CurrentCulture);
        }
    }

    public class UzivateleTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// List query for the grids; its trailing space lets WHERE or ORDER BY be appended
        /// directly.
        /// </summary>
        private const string Seznam = "SELECT u.ID, u.Jmeno, u.Prijmeni, u.Email, u.Telefon, r.Nazev AS Role FROM Uzivatele u JOIN Role r ON r.ID = u.ID_role ";
        /// <summary>
        /// Nine columns: 0 ID, 1 Jmeno, 2 Prijmeni, 3 Email, 4 Telefon, 5 ID_role, 6 Role, 7
        /// JeVedouci, 8 Heslo. Callers read them by these positions.
        /// </summary>
        private const string Prihlaseny = "SELECT u.ID, u.Jmeno, u.Prijmeni, u.Email, u.Telefon, u.ID_role, r.Nazev AS Role, r.JeVedouci, u.Heslo FROM Uzivatele u JOIN Role r ON r.ID = u.ID_role WHERE u.Email = $1";
        /// <summary>
        /// Opens an EXISTS over the user's subscriptions and leaves it open, so each caller appends
        /// its condition and the closing parenthesis.
        /// </summary>
        private const string Predplatne = "EXISTS (SELECT 1 FROM Predplatne p WHERE p.ID_uzivatele = u.ID AND ";

        public int FillByUzivateleARole(db_localdabáze.UzivateleDataTable table) => Fill(table, Seznam + "ORDER BY u.ID");
        /// <summary>
        /// ILIKE with % on both sides matches the text anywhere and ignores case, so "ab" matches
        /// "cAbd". An empty filter matches every non-null value, and a null column never matches.
        /// </summary>
        public int FillByFilterJmeno(db_localdabáze.UzivateleDataTable table, string jmeno) => Fill(table, Seznam + "WHERE u.Jmeno ILIKE '%' || $1 || '%' ORDER BY u.ID", jmeno);
        public int FillByFilterPrijmeni(db_localdabáze.UzivateleDataTable table, string prijmeni) => Fill(table, Seznam + "WHERE u.Prijmeni ILIKE '%' || $1 || '%' ORDER BY u.ID", prijmeni);
        public int FillByFilterTelcislo(db_localdabáze.UzivateleDataTable table, string telefon) => Fill(table, Seznam + "WHERE u.Telefon ILIKE '%' || $1 || '%' ORDER BY u.ID", telefon);
        public int FillByFilterEmail(db_localdabáze.UzivateleDataTable table, string email) => Fill(table, Seznam + "WHERE u.Email ILIKE '%' || $1 || '%' ORDER BY u.ID", email);
        public int FillByFilterRole(db_localdabáze.UzivateleDataTable table, string role) => Fill(table, Seznam + "WHERE r.Nazev ILIKE '%' || $1 || '%' ORDER BY u.ID", role);
        /// <summary>
        /// Users with at least one subscription starting on or after the given date, compared as
        /// dates.
        /// </summary>
        public int FillByFilterPredplOd(db_localdabáze.UzivateleDataTable table, string od) => Fill(table, Seznam + "WHERE " + Predplatne + "p.PlatnostOd::date >= $1::date) ORDER BY u.ID", Datum(od));
        public int FillByFilterPredplDo(db_localdabáze.UzivateleDataTable table, string @do) => Fill(table, Seznam + "WHERE " + Predplatne + "p.PlatnostDo::date <= $1::date) ORDER BY u.ID", Datum(@do));
        /// <summary>
        /// Users without the JeVedouci flag who hold a subscription valid today. The next method
        /// returns the rest of those same users.
        /// </summary>
        public int FillByAktivniPredplatneClenove(db_localdabáze.UzivateleDataTable table) => Fill(table, Seznam + "WHERE NOT r.JeVedouci AND " + Predplatne + PlatnaDnes + ") ORDER BY u.ID");
        public int FillByUzivateleBezPredplatneho(db_localdabáze.UzivateleDataTable table) => Fill(table, Seznam + "WHERE NOT r.JeVedouci AND NOT " + Predplatne + PlatnaDnes + ") ORDER BY u.ID");
        public int FillByPrihlasenyUzivatel(db_localdabáze.UzivateleDataTable table, string mail) => Fill(table, Prihlaseny, mail);
        public db_localdabáze.UzivateleDataTable GetDataByPrihlasenyUzivatel(string mail) => GetData<db_localdabáze.UzivateleDataTable>(Prihlaseny, mail);
        /// <summary>
        /// Eight columns without JeVedouci, so Heslo is at position 7 here rather than 8 as in
        /// Prihlaseny.
        /// </summary>
        public db_localdabáze.UzivateleDataTable GetDataByID(int id) => GetData<db_localdabáze.UzivateleDataTable>("SELECT u.ID, u.Jmeno, u.Prijmeni, u.Email, u.Telefon, u.ID_role, r.Nazev AS Role, u.Heslo FROM Uzivatele u JOIN Role r ON r.ID = u.ID_role WHERE u.ID = $1", id);
        public db_localdabáze.UzivateleDataTable GetDataPridatUzivatelePrijmeni(string prijmeni) => GetData<db_localdabáze.UzivateleDataTable>("SELECT ID, Jmeno, Prijmeni FROM Uzivatele WHERE Prijmeni = $1 ORDER BY ID", prijmeni);
        /// <summary>
        /// The password is hashed before binding, so its plain text is not sent in this statement.
        /// </summary>
        public int InsertUzivatel(string jmeno, string prijmeni, string email, string telefon, int idRole, string heslo) => Execute("INSERT INTO Uzivatele (Jmeno, Prijmeni, Email, Telefon, ID_role, Heslo) VALUES ($1, $2, $3, $4, $5, $6)", jmeno, prijmeni, email, telefon, idRole, HashHesla(heslo));
        /// <summary>The forms hand back the stored hash when the password is left as it was; it stays then.</summary>
        public int UpdateUzivateleFull(string jmeno, string prijmeni, string email, string telefon, int idRole, string heslo, int id) => Execute("UPDATE Uzivatele SET Jmeno = $1, Prijmeni = $2, Email = $3, Telefon = $4, ID_role = $5, Heslo = CASE WHEN Heslo = $6 THEN Heslo ELSE $8 END WHERE ID = $7", jmeno, prijmeni, email, telefon, idRole, heslo, id, HashHesla(heslo));
        /// <summary>
        /// Changes the password of the user with that email, and returns 0 if no user has it.
        /// </summary>
        public int UpdateHeslo(string heslo, string mail) => Execute("UPDATE Uzivatele SET Heslo = $1 WHERE Email = $2", HashHesla(heslo), mail);
        public int DeleteUzivatele(int id) => Execute("DELETE FROM Uzivatele WHERE ID = $1", id);

        /// <summary>A password is stored as "salt:hash" (PBKDF2-SHA256, both Base64), never as its text.</summary>
        public static string HashHesla(string heslo)
        {
            // A new random 16-byte salt on each call makes two hashes of one password differ.
            // Stored hashes can therefore only be checked with OverHeslo, and UpdateUzivateleFull
            // compares the stored text rather than a fresh hash.
            byte[] sul = RandomNumberGenerator.GetBytes(16);
            // 100000 SHA-256 iterations give a 32-byte key. Base64 has no colon in its alphabet,
            // so the separator cannot be confused with either part.
            return Convert.ToBase64String(sul) + ":" + Convert.ToBase64String(Rfc2898DeriveBytes.Pbkdf2(heslo, sul, 100000, HashAlgorithmName.SHA256, 32));
        }

        /// <summary>Whether the password typed matches the stored "salt:hash" of HashHesla.</summary>
        public static bool OverHeslo(string heslo, string ulozene)
        {
            // Text that does not split into exactly two parts is rejected. Invalid Base64 in
            // either part throws FormatException.
            string[] cast = ulozene.Split(':');
            // Re-derives the key from the stored salt with the same settings, then compares all
            // bytes in a time that does not depend on where they first differ.
            return cast.Length == 2 && CryptographicOperations.FixedTimeEquals(Convert.FromBase64String(cast[1]), Rfc2898DeriveBytes.Pbkdf2(heslo, Convert.FromBase64String(cast[0]), 100000, HashAlgorithmName.SHA256, 32));
        }
    }

    public class PredplatneTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Joins the user for the name columns, so a subscription without a matching user is not
        /// listed.
        /// </summary>
        private const string Seznam = "SELECT p.ID, p.PlatnostOd, p.PlatnostDo, p.Zaplaceno, p.ID_uzivatele, u.Jmeno, u.Prijmeni FROM Predplatne p JOIN Uzivatele u ON u.ID = p.ID_uzivatele ";

        public int FillByPredplatneAktivni(db_localdabáze.PredplatneDataTable table) => Fill(table, Seznam + "WHERE " + PlatnaDnes + " ORDER BY p.ID");
        public int FillByUzivateleVsechnyPredplatne(db_localdabáze.PredplatneDataTable table) => Fill(table, Seznam + "ORDER BY p.ID");
        public int FillByPredplatneByMail(db_localdabáze.PredplatneDataTable table, string mail) => Fill(table, Seznam + "WHERE u.Email = $1 ORDER BY p.ID", mail);
        /// <summary>
        /// Subscriptions of the user with that email that are valid today; an empty table means
        /// there are none.
        /// </summary>
        public db_localdabáze.PredplatneDataTable GetDataByAktualniPredplatneDlePrihlaseni(string mail) => GetData<db_localdabáze.PredplatneDataTable>(Seznam + "WHERE u.Email = $1 AND " + PlatnaDnes + " ORDER BY p.ID", mail);
        public db_localdabáze.PredplatneDataTable GetDataByDataByID(int id) => GetData<db_localdabáze.PredplatneDataTable>(Seznam + "WHERE p.ID = $1", id);
        /// <summary>
        /// Both dates come in as short-date strings and are parsed before binding, so unparsable
        /// text throws before anything is written.
        /// </summary>
        public int InsertPredplatne(string od, string @do, bool zaplaceno, int idUzivatele) => Execute("INSERT INTO Predplatne (PlatnostOd, PlatnostDo, Zaplaceno, ID_uzivatele) VALUES ($1, $2, $3, $4)", Datum(od), Datum(@do), zaplaceno, idUzivatele);
        public int UpdatePredplatne(string od, string @do, bool zaplaceno, int idUzivatele, int id) => Execute("UPDATE Predplatne SET PlatnostOd = $1, PlatnostDo = $2, Zaplaceno = $3, ID_uzivatele = $4 WHERE ID = $5", Datum(od), Datum(@do), zaplaceno, idUzivatele, id);
        public int DeletePredplatne(int id) => Execute("DELETE FROM Predplatne WHERE ID = $1", id);
    }

    public class PermiceTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Each row carries only the client's surname from Klienti.
        /// </summary>
        private const string Seznam = "SELECT p.ID, p.PocetJizd, p.PlatnostOd, p.PlatnostDo, p.Zaplaceno, p.ID_klienta, k.Prijmeni FROM Permice p JOIN Klienti k ON k.ID = p.ID_klienta ";

        public int FillByAktivniPermice(db_localdabáze.PermiceDataTable table) => Fill(table, Seznam + "WHERE " + PlatnaDnes + " ORDER BY p.ID");
        public int FillByHistoriePermic(db_localdabáze.PermiceDataTable table) => Fill(table, Seznam + "ORDER BY p.ID");
        public db_localdabáze.PermiceDataTable GetDataByDataByID(int id) => GetData<db_localdabáze.PermiceDataTable>(Seznam + "WHERE p.ID = $1", id);
        public int InsertPermice(int pocetJizd, string od, string @do, bool zaplaceno, int idKlienta) => Execute("INSERT INTO Permice (PocetJizd, PlatnostOd, PlatnostDo, Zaplaceno, ID_klienta) VALUES ($1, $2, $3, $4, $5)", pocetJizd, Datum(od), Datum(@do), zaplaceno, idKlienta);
        public int UpdatePermice(int pocetJizd, string od, string @do, bool zaplaceno, int idKlienta, int id) => Execute("UPDATE Permice SET PocetJizd = $1, PlatnostOd = $2, PlatnostDo = $3, Zaplaceno = $4, ID_klienta = $5 WHERE ID = $6", pocetJizd, Datum(od), Datum(@do), zaplaceno, idKlienta, id);
        public int DeletePermice(int id) => Execute("DELETE FROM Permice WHERE ID = $1", id);
    }

    public class KlientiTableAdapter : TableAdapterBase
    {
        private const string Seznam = "SELECT k.ID, k.Jmeno, k.Prijmeni, k.Telefon, k.Email, k.Poznamka FROM Klienti k ";
        /// <summary>
        /// Opens an EXISTS over the client's rows in Permice and leaves it open for callers to
        /// extend and close.
        /// </summary>
        private const string Permice = "EXISTS (SELECT 1 FROM Permice p WHERE p.ID_klienta = k.ID";

        /// <summary>
        /// Lists all clients by ID; the two-argument call inside resolves to the base Fill.
        /// </summary>
        public int Fill(db_localdabáze.KlientiDataTable table) => Fill(table, Seznam + "ORDER BY k.ID");
        public int FillByKlientiPlatnaPermice(db_localdabáze.KlientiDataTable table) => Fill(table, Seznam + "WHERE " + Permice + " AND " + PlatnaDnes + ") ORDER BY k.ID");
        /// <summary>
        /// NOT applies to the whole EXISTS, so this lists clients with no row valid today,
        /// including clients who never had one.
        /// </summary>
        public int FillByKlientiBezPlatnePermice(db_localdabáze.KlientiDataTable table) => Fill(table, Seznam + "WHERE NOT " + Permice + " AND " + PlatnaDnes + ") ORDER BY k.ID");
        /// <summary>
        /// Clients who have any row in Permice, valid today or not.
        /// </summary>
        public int FillByKlientiHistoriePermic(db_localdabáze.KlientiDataTable table) => Fill(table, Seznam + "WHERE " + Permice + ") ORDER BY k.ID");
        public int FillByFiltrJmeno(db_localdabáze.KlientiDataTable table, string jmeno) => Fill(table, Seznam + "WHERE k.Jmeno ILIKE '%' || $1 || '%' ORDER BY k.ID", jmeno);
        public int FillByFiltrPrijmeni(db_localdabáze.KlientiDataTable table, string prijmeni) => Fill(table, Seznam + "WHERE k.Prijmeni ILIKE '%' || $1 || '%' ORDER BY k.ID", prijmeni);
        public int FillByFiltrTelcis(db_localdabáze.KlientiDataTable table, string telefon) => Fill(table, Seznam + "WHERE k.Telefon ILIKE '%' || $1 || '%' ORDER BY k.ID", telefon);
        public int FillByFiltrEmail(db_localdabáze.KlientiDataTable table, string email) => Fill(table, Seznam + "WHERE k.Email ILIKE '%' || $1 || '%' ORDER BY k.ID", email);
        public int FillByFiltrPoznamka(db_localdabáze.KlientiDataTable table, string poznamka) => Fill(table, Seznam + "WHERE k.Poznamka ILIKE '%' || $1 || '%' ORDER BY k.ID", poznamka);
        public int FillByFiltrPlatneod(db_localdabáze.KlientiDataTable table, string od) => Fill(table, Seznam + "WHERE " + Permice + " AND p.PlatnostOd::date >= $1::date) ORDER BY k.ID", Datum(od));
        public int FillByFiltrPlatneDo(db_localdabáze.KlientiDataTable table, string @do) => Fill(table, Seznam + "WHERE " + Permice + " AND p.PlatnostDo::date <= $1::date) ORDER BY k.ID", Datum(@do));
        /// <summary>
        /// Clients with at least one row whose Zaplaceno equals the flag, so one client can appear
        /// under both true and false.
        /// </summary>
        public int FillByFiltrZaplaceno(db_localdabáze.KlientiDataTable table, bool zaplaceno) => Fill(table, Seznam + "WHERE " + Permice + " AND p.Zaplaceno = $1) ORDER BY k.ID", zaplaceno);
        public db_localdabáze.KlientiDataTable GetDataByPridatKlientaPrijmeni(string prijmeni) => GetData<db_localdabáze.KlientiDataTable>(Seznam + "WHERE k.Prijmeni = $1 ORDER BY k.ID", prijmeni);
        public int DeleteKlienti(int id) => Execute("DELETE FROM Klienti WHERE ID = $1", id);
    }

    public class KoneTableAdapter : TableAdapterBase
    {
        private const string Seznam = "SELECT ID, Jmeno, Druh, DatumNarozeni, Barva, Pohlavi, Poznamka FROM Kone ";

        public int Fill(db_localdabáze.KoneDataTable table) => Fill(table, Seznam + "ORDER BY ID");
        public int FillByFiltrJmeno(db_localdabáze.KoneDataTable table, string jmeno) => Fill(table, Seznam + "WHERE Jmeno ILIKE '%' || $1 || '%' ORDER BY ID", jmeno);
        public int FillByFilterDruh(db_localdabáze.KoneDataTable table, string druh) => Fill(table, Seznam + "WHERE Druh ILIKE '%' || $1 || '%' ORDER BY ID", druh);
        public int FillByFiltrBarva(db_localdabáze.KoneDataTable table, string barva) => Fill(table, Seznam + "WHERE Barva ILIKE '%' || $1 || '%' ORDER BY ID", barva);
        public int FillByFiltrPoznamka(db_localdabáze.KoneDataTable table, string poznamka) => Fill(table, Seznam + "WHERE Poznamka ILIKE '%' || $1 || '%' ORDER BY ID", poznamka);
        public int FillByFiltrPohlavi(db_localdabáze.KoneDataTable table, string pohlavi) => Fill(table, Seznam + "WHERE Pohlavi ILIKE '%' || $1 || '%' ORDER BY ID", pohlavi);
        /// <summary>
        /// Matches the birth date exactly, ignoring any time part.
        /// </summary>
        public int FillByFiltrDatnar(db_localdabáze.KoneDataTable table, string datum) => Fill(table, Seznam + "WHERE DatumNarozeni::date = $1::date ORDER BY ID", Datum(datum));
        public int DeleteKone(int id) => Execute("DELETE FROM Kone WHERE ID = $1", id);
    }

    public class JizdyTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// The LEFT JOINs keep rides that have no horse, client or employee; those columns come
        /// back null, and a filter on a null column leaves the ride out.
        /// </summary>
        private const string Seznam = "SELECT j.ID, j.CasOd, j.CasDo, j.Misto, j.Poznamka, k.Jmeno AS Kun, kl.Jmeno AS JmenoKlienta, kl.Prijmeni AS PrijmeniKlienta, u.Jmeno AS JmenoZamestnance, u.Prijmeni AS PrijmeniZamestnance "
            + "FROM Jizdy j LEFT JOIN Kone k ON k.ID = j.ID_kone LEFT JOIN Klienti kl ON kl.ID = j.ID_klienta LEFT JOIN Uzivatele u ON u.ID = j.ID_uzivatele ";

        public int FillByKnihaJizd(db_localdabáze.JizdyDataTable table) => Fill(table, Seznam + "ORDER BY j.CasOd, j.ID");
        /// <summary>
        /// Same query as FillByFilterCasOd: rides starting on the given day, in time order.
        /// </summary>
        public int FillByJizdyDomuPodleData(db_localdabáze.JizdyDataTable table, string datum) => Fill(table, Seznam + "WHERE j.CasOd::date = $1::date ORDER BY j.CasOd, j.ID", Datum(datum));
        public int FillByFilterCasOd(db_localdabáze.JizdyDataTable table, string datum) => Fill(table, Seznam + "WHERE j.CasOd::date = $1::date ORDER BY j.CasOd, j.ID", Datum(datum));
        public int FillByFiltrPoznamka(db_localdabáze.JizdyDataTable table, string poznamka) => Fill(table, Seznam + "WHERE j.Poznamka ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", poznamka);
        public int FillByFiltrKone(db_localdabáze.JizdyDataTable table, string kun) => Fill(table, Seznam + "WHERE k.Jmeno ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", kun);
        public int FillByFiltrMisto(db_localdabáze.JizdyDataTable table, string misto) => Fill(table, Seznam + "WHERE j.Misto ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", misto);
        public int FillByFiltrJmenoKlienti(db_localdabáze.JizdyDataTable table, string jmeno) => Fill(table, Seznam + "WHERE kl.Jmeno ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", jmeno);
        public int FillByFiltrPrijmeniKlient(db_localdabáze.JizdyDataTable table, string prijmeni) => Fill(table, Seznam + "WHERE kl.Prijmeni ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", prijmeni);
        public int FillByFilterJmeno(db_localdabáze.JizdyDataTable table, string jmeno) => Fill(table, Seznam + "WHERE u.Jmeno ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", jmeno);
        public int FillByFiltrPrijmeni(db_localdabáze.JizdyDataTable table, string prijmeni) => Fill(table, Seznam + "WHERE u.Prijmeni ILIKE '%' || $1 || '%' ORDER BY j.CasOd, j.ID", prijmeni);
        public int DeleteJizda(int id) => Execute("DELETE FROM Jizdy WHERE ID = $1", id);
    }

    public class InformaceTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Newest DatumOd first with ID breaking ties; the LEFT JOINs keep records that have no
        /// horse or user.
        /// </summary>
        private const string Seznam = "SELECT i.ID, i.Nadpis, i.Popis, i.DatumOd, i.DatumDo, i.Prioritni, k.Jmeno AS Kun, u.Jmeno, u.Prijmeni "
            + "FROM Informace i LEFT JOIN Kone k ON k.ID = i.ID_kone LEFT JOIN Uzivatele u ON u.ID = i.ID_uzivatele ";

        public int FillByInformaceKoneUzivatele(db_localdabáze.InformaceDataTable table) => Fill(table, Seznam + "ORDER BY i.DatumOd DESC, i.ID");
        public int FillByFilterKun(db_localdabáze.InformaceDataTable table, string kun) => Fill(table, Seznam + "WHERE k.Jmeno ILIKE '%' || $1 || '%' ORDER BY i.DatumOd DESC, i.ID", kun);
        public int FillByFilterNadpis(db_localdabáze.InformaceDataTable table, string nadpis) => Fill(table, Seznam + "WHERE i.Nadpis ILIKE '%' || $1 || '%' ORDER BY i.DatumOd DESC, i.ID", nadpis);
        public int FillByFilterPopis(db_localdabáze.InformaceDataTable table, string popis) => Fill(table, Seznam + "WHERE i.Popis ILIKE '%' || $1 || '%' ORDER BY i.DatumOd DESC, i.ID", popis);
        public int FillByFilterJmeno(db_localdabáze.InformaceDataTable table, string jmeno) => Fill(table, Seznam + "WHERE u.Jmeno ILIKE '%' || $1 || '%' ORDER BY i.DatumOd DESC, i.ID", jmeno);
        public int FillByFilterDatOd(db_localdabáze.InformaceDataTable table, string od) => Fill(table, Seznam + "WHERE i.DatumOd::date >= $1::date ORDER BY i.DatumOd DESC, i.ID", Datum(od));
        public int FillByFilterDatDo(db_localdabáze.InformaceDataTable table, string @do) => Fill(table, Seznam + "WHERE i.DatumDo::date <= $1::date ORDER BY i.DatumOd DESC, i.ID", Datum(@do));
        /// <summary>
        /// Exact match on the flag, with no substring test as in the text filters.
        /// </summary>
        public int FillByFilterPrioritni(db_localdabáze.InformaceDataTable table, bool prioritni) => Fill(table, Seznam + "WHERE i.Prioritni = $1 ORDER BY i.DatumOd DESC, i.ID", prioritni);
        public int DeleteInformace(int id) => Execute("DELETE FROM Informace WHERE ID = $1", id);
    }

    public class PlatbyTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// An inner join on the user, so payments appear only with a matching user. The sums below
        /// read Platby alone.
        /// </summary>
        private const string Seznam = "SELECT p.ID, p.Castka, p.Datum, p.Popis, p.Vydaj, u.Jmeno, u.Prijmeni FROM Platby p JOIN Uzivatele u ON u.ID = p.ID_uzivatele ";

        public int FillByUzivatelePlatby(db_localdabáze.PlatbyDataTable table) => Fill(table, Seznam + "ORDER BY p.Datum, p.ID");
        public int FillByFiltrPopis(db_localdabáze.PlatbyDataTable table, string popis) => Fill(table, Seznam + "WHERE p.Popis ILIKE '%' || $1 || '%' ORDER BY p.Datum, p.ID", popis);
        public int FillByFilterJmeno(db_localdabáze.PlatbyDataTable table, string jmeno) => Fill(table, Seznam + "WHERE u.Jmeno ILIKE '%' || $1 || '%' ORDER BY p.Datum, p.ID", jmeno);
        public int FillByFilterPrijmeni(db_localdabáze.PlatbyDataTable table, string prijmeni) => Fill(table, Seznam + "WHERE u.Prijmeni ILIKE '%' || $1 || '%' ORDER BY p.Datum, p.ID", prijmeni);
        /// <summary>
        /// The int is compared with the Double column, so 150 matches 150.0 but no fractional
        /// amount.
        /// </summary>
        public int FillByFiltrCastka(db_localdabáze.PlatbyDataTable table, int castka) => Fill(table, Seznam + "WHERE p.Castka = $1 ORDER BY p.Datum, p.ID", castka);
        public int FillByFilterDatRealiz(db_localdabáze.PlatbyDataTable table, string datum) => Fill(table, Seznam + "WHERE p.Datum::date = $1::date ORDER BY p.Datum, p.ID", Datum(datum));
        public db_localdabáze.PlatbyDataTable GetDataByDataByID(int id) => GetData<db_localdabáze.PlatbyDataTable>(Seznam + "WHERE p.ID = $1", id);
        /// <summary>
        /// Income means rows where Vydaj is false; a row with a null Vydaj falls into neither this
        /// sum nor the next.
        /// </summary>
        public object SelectPrijmy() => Scalar("SELECT COALESCE(SUM(Castka), 0) FROM Platby WHERE NOT Vydaj");
        public object SelectVydaje() => Scalar("SELECT COALESCE(SUM(Castka), 0) FROM Platby WHERE Vydaj");
        /// <summary>
        /// Adds every amount whatever its Vydaj, so with income 1000 and expenses 300 it returns
        /// 1300, plus any rows whose Vydaj is null.
        /// </summary>
        public object ScalarVyslednaHodnota() => Scalar("SELECT COALESCE(SUM(Castka), 0) FROM Platby");
        /// <summary>
        /// vydaj may be null and is then stored as SQL NULL.
        /// </summary>
        public int InsertPlatby(double castka, string datum, string popis, int idUzivatele, bool? vydaj) => Execute("INSERT INTO Platby (Castka, Datum, Popis, ID_uzivatele, Vydaj) VALUES ($1, $2, $3, $4, $5)", castka, Datum(datum), popis, idUzivatele, vydaj);
        public int UpdatePlatby(double castka, string datum, string popis, int idUzivatele, bool? vydaj, int id) => Execute("UPDATE Platby SET Castka = $1, Datum = $2, Popis = $3, ID_uzivatele = $4, Vydaj = $5 WHERE ID = $6", castka, Datum(datum), popis, idUzivatele, vydaj, id);
        public int DeletePlatby(int id) => Execute("DELETE FROM Platby WHERE ID = $1", id);
    }

    public class SluzbyTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Position 5 carries ID_uzivatele, and positions 6 and 7 carry the employee's names.
        /// </summary>
        private const string Seznam = "SELECT s.ID, s.DatumOd, s.DatumDo, s.NaplnPrace, s.Pracoviste, s.ID_uzivatele, u.Jmeno, u.Prijmeni FROM Sluzby s JOIN Uzivatele u ON u.ID = s.ID_uzivatele ";

        public int Fill(db_localdabáze.SluzbyDataTable table) => Fill(table, Seznam + "ORDER BY s.DatumOd, s.ID");
        public db_localdabáze.SluzbyDataTable GetDataByDataBySluzby(int id) => GetData<db_localdabáze.SluzbyDataTable>(Seznam + "WHERE s.ID = $1", id);
        /// <summary>
        /// Takes DateTime values directly, unlike the other inserts, which parse short-date
        /// strings.
        /// </summary>
        public int InsertSluzba(DateTime od, DateTime @do, string naplnPrace, string pracoviste, int idUzivatele) => Execute("INSERT INTO Sluzby (DatumOd, DatumDo, NaplnPrace, Pracoviste, ID_uzivatele) VALUES ($1, $2, $3, $4, $5)", od, @do, naplnPrace, pracoviste, idUzivatele);
        public int UpdateSluzby(DateTime od, DateTime @do, string naplnPrace, string pracoviste, int idUzivatele, int id) => Execute("UPDATE Sluzby SET DatumOd = $1, DatumDo = $2, NaplnPrace = $3, Pracoviste = $4, ID_uzivatele = $5 WHERE ID = $6", od, @do, naplnPrace, pracoviste, idUzivatele, id);
    }
}
