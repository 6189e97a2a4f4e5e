/*
 * Integration tests run the generated table adapters against a live PostgreSQL database and check
 * the rows each query returns, filters out, updates or refuses to delete. Every fact inserts its
 * own rows, either through an adapter insert or through Radek for tables without one. Each row
 * carries the per-instance suffix id, so a filter can be expected to return exactly that fact's
 * rows among whatever else the database holds. The shared dataset ds receives every fill within a
 * fact. The assertions depend on each fill replacing the table's rows rather than appending to
 * them.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Configuration;
using BP_IS.db_localdabázeTableAdapters;
using Npgsql;
using Xunit;

namespace BP_IS.Tests
{
    /// <summary>
    /// Calls the adapters as the pages and windows do, against the database that run.sh makes from
    /// db/schema.sql. Every test makes its own rows, named with its own suffix.
    /// </summary>
    public class DataLayerTests
    {
        /// <summary>
        /// The first eight hex digits of a fresh GUID in "N" form, which has no hyphens. xUnit
        /// builds a new instance for every fact, so each fact gets its own suffix, for example
        /// "1a2b3c4d", and its rows can't collide with those of another run.
        /// </summary>
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// The target of every fill in a fact. Jen after a broad fill only passes because the next
        /// fill leaves none of the earlier rows behind.
        /// </summary>
        private readonly db_localdabáze ds = new db_localdabáze();
        /// <summary>
        /// The adapters that several facts share are fields. The facts create the other adapters
        /// locally.
        /// </summary>
        private readonly UzivateleTableAdapter uzivatele = new UzivateleTableAdapter();
        private readonly PredplatneTableAdapter predplatne = new PredplatneTableAdapter();
        private readonly PermiceTableAdapter permice = new PermiceTableAdapter();
        private readonly KlientiTableAdapter klienti = new KlientiTableAdapter();
        private readonly PlatbyTableAdapter platby = new PlatbyTableAdapter();

        public DataLayerTests()
        {
            // The program runs in Czech; dates reach the adapters as ToShortDateString text.
            CultureInfo.CurrentCulture = new CultureInfo("cs-CZ");
        }

        /// <summary>
        /// Today shifted by dny days, as culture-dependent short-date text. Den(-5) is the date
        /// five days ago and Den(0) is today. Because the constructor sets cs-CZ, the text matches
        /// what the adapters receive from the program.
        /// </summary>
        private static string Den(int dny) => DateTime.Today.AddDays(dny).ToShortDateString();

        /// <summary>
        /// Reads column 0 of every row as an int, which is the key in every table filled here. The
        /// array keeps the query's row order, and the Intersect comparisons below depend on that
        /// order.
        /// </summary>
        private static int[] Ids(DataTable table) => table.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();

        /// <summary>
        /// Passes only when the table holds one row and its key is ocekavane. Every filter value
        /// includes id, so any second row means the filter matched too widely.
        /// </summary>
        private static void Jen(int ocekavane, DataTable table) => Assert.Equal(new[] { ocekavane }, Ids(table));

        /// <summary>Inserts a row that the program has no insert for; returns its key.</summary>
        private static int Radek(string sql, params object[] values)
        {
            // Reads the same named connection string as the adapters, so these inserts reach the
            // database that the adapters query. The using closes the connection once the key is
            // read.
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["db_localdabáze"].ConnectionString))
            {
                connection.Open();
                // The sql must be a single INSERT without its own RETURNING clause, so that
                // ExecuteScalar yields the new ID.
                NpgsqlCommand command = new NpgsqlCommand(sql + " RETURNING ID", connection);
                foreach (object value in values)
                    command.Parameters.Add(new NpgsqlParameter { Value = value });
                // Unboxing to int throws InvalidCastException unless the ID column comes back as a
                // 32-bit integer.
                return (int)command.ExecuteScalar();
            }
        }

        private string Mail(string prijmeni) => prijmeni + id + "@test.cz";

        /// <summary>A user named J{prijmeni}{id} {prijmeni}{id}, found by surname as the dialogs do.</summary>
        private int Uzivatel(string prijmeni, int role)
        {
            // The arguments are first name, surname, mail, phone, role number and password. The
            // password is "heslo" for every user made here.
            uzivatele.InsertUzivatel("J" + prijmeni + id, prijmeni + id, Mail(prijmeni), "T" + prijmeni + id, role, "heslo");
            // The id suffix makes the surname unique, so the first row is the new user. If the
            // insert had failed, Rows[0] would throw.
            return Convert.ToInt32(uzivatele.GetDataPridatUzivatelePrijmeni(prijmeni + id).Rows[0][0]);
        }

        /// <summary>
        /// A client with first name J…, surname P…, phone T… and a note Pozn…. Its first name "J" +
        /// nazev + id equals the first name of a user made with the same word, and the ride-book
        /// test relies on that.
        /// </summary>
        private int Klient(string nazev) => Radek("INSERT INTO Klienti (Jmeno, Prijmeni, Telefon, Email, Poznamka) VALUES ($1, $2, $3, $4, $5)",
            "J" + nazev + id, "P" + nazev + id, "T" + nazev + id, nazev + id + "@test.cz", "Pozn" + nazev + id);

        /// <summary>
        /// A horse with only a name. Every other column keeps the schema's default.
        /// </summary>
        private int Kun(string jmeno) => Radek("INSERT INTO Kone (Jmeno) VALUES ($1)", jmeno + id);

        [Fact]
        public void PrihlaseniCteHesloARoliAneznamyMailNedaRadek()
        {
            Uzivatel("Clenka", 2);
            // In this query's row, column 0 is the ID, 1 the first name, 2 the surname, 6 the
            // role's name, 7 a flag and 8 the password hash.
            DataRow clen = uzivatele.GetDataByPrihlasenyUzivatel(Mail("Clenka")).Rows[0];
            // Only the password's hash is stored; the login checks the typed password against it.
            Assert.NotEqual("heslo", clen[8]);
            Assert.True(UzivateleTableAdapter.OverHeslo("heslo", clen[8].ToString()));
            // Verification is case-sensitive: "Heslo" fails where "heslo" passes.
            Assert.False(UzivateleTableAdapter.OverHeslo("Heslo", clen[8].ToString()));
            // Role 2 gives the flag false and the name Člen. The admin row below gives true and
            // Vedoucí.
            Assert.True(clen[7].Equals(false));
            Assert.Equal("JClenka" + id, clen[1]);
            Assert.Equal("Clenka" + id, clen[2]);
            Assert.Equal("Člen", clen[6]);
            // Expects a seeded account with this mail and the password "admin" to exist in the
            // database built from the schema.
            DataRow vedouci = uzivatele.GetDataByPrihlasenyUzivatel("admin@bpis.cz").Rows[0];
            Assert.True(vedouci[7].Equals(true));
            Assert.Equal("Vedoucí", vedouci[6]);
            Assert.True(UzivateleTableAdapter.OverHeslo("admin", vedouci[8].ToString()));
            // An unknown mail yields an empty table, so reading Rows[0] is what throws.
            Assert.Throws<IndexOutOfRangeException>(() => uzivatele.GetDataByPrihlasenyUzivatel(Mail("Nikdo")).Rows[0]);
        }

        [Fact]
        public void DomuOznameniFiltryJizdyDneASmazani()
        {
            int autor = Uzivatel("Domu", 1);
            int kun = Kun("Blesk");
            // The notice runs from today to two days ahead and is marked priority. It is tied to
            // the new horse and user.
            int info = Radek("INSERT INTO Informace (Nadpis, Popis, DatumOd, DatumDo, Prioritni, ID_kone, ID_uzivatele) VALUES ($1, $2, $3, $4, true, $5, $6)",
                "Nadpis" + id, "Popis" + id, DateTime.Today, DateTime.Today.AddDays(2), kun, autor);
            InformaceTableAdapter informace = new InformaceTableAdapter();

            informace.FillByInformaceKoneUzivatele(ds.Informace);
            DataRow radek = ds.Informace.Rows.Cast<DataRow>().Single(r => (int)r[0] == info);
            // After the notice's own six columns, this query appends the horse's name and the
            // author's first name and surname.
            Assert.Equal(new object[] { "Blesk" + id, "JDomu" + id, "Domu" + id }, radek.ItemArray.Skip(6));
            // The filters match regardless of case and on part of the text, as "pis" matching
            // "Popis" shows.
            informace.FillByFilterKun(ds.Informace, "BLESK" + id);
            Jen(info, ds.Informace);
            informace.FillByFilterNadpis(ds.Informace, "nadpis" + id);
            Jen(info, ds.Informace);
            informace.FillByFilterPopis(ds.Informace, "pis" + id);
            Jen(info, ds.Informace);
            informace.FillByFilterJmeno(ds.Informace, "jdomu" + id);
            Jen(info, ds.Informace);
            // Together, the pairs of date checks below pin the boundaries. A start date of today
            // matches and tomorrow does not. An end date two days ahead matches and one day ahead
            // does not.
            informace.FillByFilterDatOd(ds.Informace, Den(0));
            Assert.Contains(info, Ids(ds.Informace));
            informace.FillByFilterDatOd(ds.Informace, Den(1));
            Assert.DoesNotContain(info, Ids(ds.Informace));
            informace.FillByFilterDatDo(ds.Informace, Den(2));
            Assert.Contains(info, Ids(ds.Informace));
            informace.FillByFilterDatDo(ds.Informace, Den(1));
            Assert.DoesNotContain(info, Ids(ds.Informace));
            // A priority notice must not appear when filtering for non-priority ones.
            informace.FillByFilterPrioritni(ds.Informace, false);
            Assert.DoesNotContain(info, Ids(ds.Informace));

            // This ride runs from 23:00 today until midnight. The next one runs from 23:00
            // yesterday and ends exactly at today's midnight. Only the first may count as today's
            // ride.
            int dnes = Radek("INSERT INTO Jizdy (CasOd, CasDo, ID_kone) VALUES ($1, $2, $3)", DateTime.Today.AddHours(23), DateTime.Today.AddHours(24), kun);
            int vcera = Radek("INSERT INTO Jizdy (CasOd, CasDo, ID_kone) VALUES ($1, $2, $3)", DateTime.Today.AddHours(-1), DateTime.Today, kun);
            new JizdyTableAdapter().FillByJizdyDomuPodleData(ds.Jizdy, Den(0));
            Assert.Contains(dnes, Ids(ds.Jizdy));
            Assert.DoesNotContain(vcera, Ids(ds.Jizdy));

            // The delete returns the number of affected rows, and that number is 1 for an existing
            // key.
            Assert.Equal(1, informace.DeleteInformace(info));
            informace.FillByInformaceKoneUzivatele(ds.Informace);
            Assert.DoesNotContain(info, Ids(ds.Informace));
        }

        [Fact]
        public void KoneFiltryASmazaniKoneVJizdeSelze()
        {
            int kun = Radek("INSERT INTO Kone (Jmeno, Druh, DatumNarozeni, Barva, Pohlavi, Poznamka) VALUES ($1, $2, $3, $4, $5, $6)",
                "Vrana" + id, "Hafling" + id, new DateTime(2015, 5, 4), "Ryzak" + id, "Klisna" + id, "Klidna" + id);
            KoneTableAdapter kone = new KoneTableAdapter();
            kone.Fill(ds.Kone);
            Assert.Contains(kun, Ids(ds.Kone));
            kone.FillByFiltrJmeno(ds.Kone, "VRANA" + id);
            Jen(kun, ds.Kone);
            kone.FillByFilterDruh(ds.Kone, "hafling" + id);
            Jen(kun, ds.Kone);
            kone.FillByFiltrBarva(ds.Kone, "ryzak" + id);
            Jen(kun, ds.Kone);
            kone.FillByFiltrPoznamka(ds.Kone, "klidna" + id);
            Jen(kun, ds.Kone);
            kone.FillByFiltrPohlavi(ds.Kone, "klisna" + id);
            Jen(kun, ds.Kone);
            // The birth date is passed as cs-CZ short-date text. The same date matches and the
            // next day does not.
            kone.FillByFiltrDatnar(ds.Kone, new DateTime(2015, 5, 4).ToShortDateString());
            Assert.Contains(kun, Ids(ds.Kone));
            kone.FillByFiltrDatnar(ds.Kone, new DateTime(2015, 5, 5).ToShortDateString());
            Assert.DoesNotContain(kun, Ids(ds.Kone));

            // A ride with no end time, used only so that a row refers to the horse.
            Radek("INSERT INTO Jizdy (CasOd, ID_kone) VALUES ($1, $2)", DateTime.Now, kun);
            // The database refuses to delete a horse that a ride refers to, and PostgresException
            // surfaces through the adapter. A horse with no rides deletes normally.
            Assert.Throws<PostgresException>(() => kone.DeleteKone(kun));
            Assert.Equal(1, kone.DeleteKone(Kun("Volny")));
        }

        [Fact]
        public void KnihaJizdFiltryASmazani()
        {
            int zamestnanec = Uzivatel("Kniha", 1);
            int klient = Klient("Kniha");
            int kun = Kun("Hnedak");
            DateTime cas = new DateTime(2026, 3, 2, 9, 0, 0);
            int jizda = Radek("INSERT INTO Jizdy (CasOd, CasDo, Misto, Poznamka, ID_kone, ID_klienta, ID_uzivatele) VALUES ($1, $2, $3, $4, $5, $6, $7)",
                cas, cas.AddHours(1), "Vyjizdka" + id, "Pozn" + id, kun, klient, zamestnanec);
            JizdyTableAdapter jizdy = new JizdyTableAdapter();

            jizdy.FillByKnihaJizd(ds.Jizdy);
            DataRow radek = ds.Jizdy.Rows.Cast<DataRow>().Single(r => (int)r[0] == jizda);
            // After the ride's own five columns, the ride book appends the horse's name, the
            // client's first name and surname, and the employee's first name and surname.
            Assert.Equal(new object[] { "Hnedak" + id, "JKniha" + id, "PKniha" + id, "JKniha" + id, "Kniha" + id }, radek.ItemArray.Skip(5));
            // The day filter takes short-date text and compares only the date. The ride's day
            // matches and the next day does not.
            jizdy.FillByFilterCasOd(ds.Jizdy, cas.ToShortDateString());
            Assert.Contains(jizda, Ids(ds.Jizdy));
            jizdy.FillByFilterCasOd(ds.Jizdy, cas.AddDays(1).ToShortDateString());
            Assert.DoesNotContain(jizda, Ids(ds.Jizdy));
            jizdy.FillByFiltrPoznamka(ds.Jizdy, "pozn" + id);
            Jen(jizda, ds.Jizdy);
            jizdy.FillByFiltrKone(ds.Jizdy, "hnedak" + id);
            Jen(jizda, ds.Jizdy);
            jizdy.FillByFiltrMisto(ds.Jizdy, "vyjizdka" + id);
            Jen(jizda, ds.Jizdy);
            jizdy.FillByFiltrJmenoKlienti(ds.Jizdy, "jkniha" + id);
            Jen(jizda, ds.Jizdy);
            jizdy.FillByFiltrPrijmeniKlient(ds.Jizdy, "pkniha" + id);
            Jen(jizda, ds.Jizdy);
            jizdy.FillByFilterJmeno(ds.Jizdy, "jkniha" + id);
            Jen(jizda, ds.Jizdy);
            jizdy.FillByFiltrPrijmeni(ds.Jizdy, "kniha" + id);
            Jen(jizda, ds.Jizdy);

            Assert.Equal(1, jizdy.DeleteJizda(jizda));
            jizdy.FillByKnihaJizd(ds.Jizdy);
            Assert.DoesNotContain(jizda, Ids(ds.Jizdy));
        }

        [Fact]
        public void KontaktySeznamAFiltry()
        {
            int kontakt = Uzivatel("Kontakt", 2);
            uzivatele.FillByUzivateleARole(ds.Uzivatele);
            DataRow radek = ds.Uzivatele.Rows.Cast<DataRow>().Single(r => (int)r[0] == kontakt);
            // This query yields six columns: the ID, first name, surname, mail, phone and role
            // name.
            Assert.Equal(new object[] { "JKontakt" + id, "Kontakt" + id, Mail("Kontakt"), "TKontakt" + id, "Člen" }, radek.ItemArray.Skip(1));
            uzivatele.FillByFilterJmeno(ds.Uzivatele, "jkontakt" + id);
            Jen(kontakt, ds.Uzivatele);
            uzivatele.FillByFilterPrijmeni(ds.Uzivatele, "KONTAKT" + id);
            Jen(kontakt, ds.Uzivatele);
            uzivatele.FillByFilterTelcislo(ds.Uzivatele, "tkontakt" + id);
            Jen(kontakt, ds.Uzivatele);
            // An upper-cased mail still matches, so the comparison ignores case.
            uzivatele.FillByFilterEmail(ds.Uzivatele, Mail("Kontakt").ToUpper());
            Jen(kontakt, ds.Uzivatele);
            // A lower-case "člen" matches the stored "Člen", so case folding covers Czech letters.
            // A part of "Vedoucí" must not match a Člen.
            uzivatele.FillByFilterRole(ds.Uzivatele, "člen");
            Assert.Contains(kontakt, Ids(ds.Uzivatele));
            uzivatele.FillByFilterRole(ds.Uzivatele, "vedouc");
            Assert.DoesNotContain(kontakt, Ids(ds.Uzivatele));
        }

        [Fact]
        public void KlientiStavyFiltryPermiceASmazani()
        {
            int platna = Klient("Platna");
            int prosla = Klient("Prosla");
            int bez = Klient("Bez");
            // The arguments are the entry count, start, end, paid flag and client. Platna's pass
            // ran five days ago through today and is paid. Prosla's ended ten days ago and is
            // unpaid. Bez has none.
            permice.InsertPermice(10, Den(-5), Den(0), true, platna);
            permice.InsertPermice(10, Den(-30), Den(-10), false, prosla);

            klienti.Fill(ds.Klienti);
            // xUnit's Subset takes the superset first, so this asserts that all three new clients
            // appear in the full list.
            Assert.Subset(Ids(ds.Klienti).ToHashSet(), new[] { platna, prosla, bez }.ToHashSet());
            klienti.FillByKlientiPlatnaPermice(ds.Klienti);
            // A pass ending today still counts as valid. Intersect keeps the query's order, so
            // these array comparisons also fix the order in which the clients come back.
            Assert.Equal(new[] { platna }, Ids(ds.Klienti).Intersect(new[] { platna, prosla, bez }));
            klienti.FillByKlientiBezPlatnePermice(ds.Klienti);
            Assert.Equal(new[] { prosla, bez }, Ids(ds.Klienti).Intersect(new[] { platna, prosla, bez }));
            klienti.FillByKlientiHistoriePermic(ds.Klienti);
            // The history lists clients with any pass, valid or expired, so Bez does not appear.
            Assert.Equal(new[] { platna, prosla }, Ids(ds.Klienti).Intersect(new[] { platna, prosla, bez }));

            klienti.FillByFiltrJmeno(ds.Klienti, "jplatna" + id);
            Jen(platna, ds.Klienti);
            klienti.FillByFiltrPrijmeni(ds.Klienti, "PPLATNA" + id);
            Jen(platna, ds.Klienti);
            klienti.FillByFiltrTelcis(ds.Klienti, "tplatna" + id);
            Jen(platna, ds.Klienti);
            klienti.FillByFiltrEmail(ds.Klienti, "platna" + id + "@");
            Jen(platna, ds.Klienti);
            klienti.FillByFiltrPoznamka(ds.Klienti, "poznplatna" + id);
            Jen(platna, ds.Klienti);
            // Start-date boundaries: the exact start of Platna's pass matches, one day later does
            // not, and Prosla's older start does not match either.
            klienti.FillByFiltrPlatneod(ds.Klienti, Den(-5));
            Assert.Contains(platna, Ids(ds.Klienti));
            Assert.DoesNotContain(prosla, Ids(ds.Klienti));
            klienti.FillByFiltrPlatneod(ds.Klienti, Den(-4));
            Assert.DoesNotContain(platna, Ids(ds.Klienti));
            // Prosla's end date ten days ago matches. Platna's pass ends today, so it does not.
            klienti.FillByFiltrPlatneDo(ds.Klienti, Den(-10));
            Assert.Contains(prosla, Ids(ds.Klienti));
            Assert.DoesNotContain(platna, Ids(ds.Klienti));
            klienti.FillByFiltrZaplaceno(ds.Klienti, true);
            Assert.Contains(platna, Ids(ds.Klienti));
            Assert.DoesNotContain(prosla, Ids(ds.Klienti));

            permice.FillByHistoriePermic(ds.Permice);
            // Column 5 of a pass row is the client's key. The two passes are taken in the order
            // the history returns them.
            int[] vsechny = ds.Permice.Rows.Cast<DataRow>().Where(r => (int)r[5] == platna || (int)r[5] == prosla).Select(r => (int)r[0]).ToArray();
            Assert.Equal(2, vsechny.Length);
            permice.FillByAktivniPermice(ds.Permice);
            // Only the first pass is active, which makes vsechny[0] Platna's pass and vsechny[1]
            // Prosla's.
            Assert.Equal(new[] { vsechny[0] }, Ids(ds.Permice).Intersect(vsechny));

            // A client who still has a pass can't be deleted. Prosla can be deleted once its only
            // pass is gone.
            Assert.Throws<PostgresException>(() => klienti.DeleteKlienti(platna));
            Assert.Equal(1, klienti.DeleteKlienti(bez));
            Assert.Equal(1, permice.DeletePermice(vsechny[1]));
            Assert.Equal(1, klienti.DeleteKlienti(prosla));
        }

        [Fact]
        public void PrehledPlatebFiltryASmazani()
        {
            int zamestnanec = Uzivatel("Prehled", 1);
            // The totals are read before the insert and compared by their difference. xUnit runs
            // the facts of one class one at a time, so no other fact here changes them between the
            // reads.
            double prijmy = Convert.ToDouble(platby.SelectPrijmy());
            double vysledek = Convert.ToDouble(platby.ScalarVyslednaHodnota());
            // The arguments are amount, date text, description, employee and expense flag. False
            // keeps this payment an income, so both the income total and the result rise by 4321.
            platby.InsertPlatby(4321, new DateTime(2025, 1, 15).ToShortDateString(), "Kovar" + id, zamestnanec, false);
            Assert.Equal(prijmy + 4321, Convert.ToDouble(platby.SelectPrijmy()), 6);
            Assert.Equal(vysledek + 4321, Convert.ToDouble(platby.ScalarVyslednaHodnota()), 6);
            platby.FillByFiltrPopis(ds.Platby, "KOVAR" + id);
            DataRow radek = ds.Platby.Rows.Cast<DataRow>().Single();
            int platba = (int)radek[0];
            // The amount comes back as a double. It is followed by the date, description, expense
            // flag and the employee's first name and surname.
            Assert.Equal(new object[] { 4321.0, new DateTime(2025, 1, 15), "Kovar" + id, false, "JPrehled" + id, "Prehled" + id }, radek.ItemArray.Skip(1));

            platby.FillByUzivatelePlatby(ds.Platby);
            Assert.Contains(platba, Ids(ds.Platby));
            platby.FillByFilterJmeno(ds.Platby, "jprehled" + id);
            Jen(platba, ds.Platby);
            platby.FillByFilterPrijmeni(ds.Platby, "prehled" + id);
            Jen(platba, ds.Platby);
            // The amount filter matches the exact sum, and 4322 leaves the payment out.
            platby.FillByFiltrCastka(ds.Platby, 4321);
            Assert.Contains(platba, Ids(ds.Platby));
            platby.FillByFiltrCastka(ds.Platby, 4322);
            Assert.DoesNotContain(platba, Ids(ds.Platby));
            platby.FillByFilterDatRealiz(ds.Platby, new DateTime(2025, 1, 15).ToShortDateString());
            Assert.Contains(platba, Ids(ds.Platby));
            platby.FillByFilterDatRealiz(ds.Platby, new DateTime(2025, 1, 16).ToShortDateString());
            Assert.DoesNotContain(platba, Ids(ds.Platby));

            Assert.Equal(1, platby.DeletePlatby(platba));
            platby.FillByUzivatelePlatby(ds.Platby);
            Assert.DoesNotContain(platba, Ids(ds.Platby));
        }

        [Fact]
        public void CleniSeznamyPredplatnaASmazani()
        {
            int aktivni = Uzivatel("Aktivni", 2);
            int prosly = Uzivatel("Prosly", 2);
            int vedouci = Uzivatel("Vedouci", 1);
            int[] tito = { aktivni, prosly, vedouci };
            // Aktivni's subscription ran three days ago through today and is paid. Prosly's ended
            // twenty days ago and is unpaid. Vedouci, with role 1, gets none.
            predplatne.InsertPredplatne(Den(-3), Den(0), true, aktivni);
            predplatne.InsertPredplatne(Den(-40), Den(-20), false, prosly);

            uzivatele.FillByUzivateleARole(ds.Uzivatele);
            // All three users appear in the order they were created, because Intersect keeps the
            // query's order.
            Assert.Equal(tito, Ids(ds.Uzivatele).Intersect(tito));
            uzivatele.FillByAktivniPredplatneClenove(ds.Uzivatele);
            Assert.Equal(new[] { aktivni }, Ids(ds.Uzivatele).Intersect(tito));
            uzivatele.FillByUzivateleBezPredplatneho(ds.Uzivatele);
            // The query returns Prosly, whose subscription has expired, and leaves out Vedouci,
            // who never had one.
            Assert.Equal(new[] { prosly }, Ids(ds.Uzivatele).Intersect(tito));
            uzivatele.FillByFilterPredplOd(ds.Uzivatele, Den(-3));
            Assert.Equal(new[] { aktivni }, Ids(ds.Uzivatele).Intersect(tito));
            uzivatele.FillByFilterPredplDo(ds.Uzivatele, Den(-20));
            Assert.Equal(new[] { prosly }, Ids(ds.Uzivatele).Intersect(tito));

            predplatne.FillByUzivateleVsechnyPredplatne(ds.Predplatne);
            // Column 4 of a subscription row is the user's key. Aktivni's subscription comes
            // first, as the next assertion requires.
            int[] vsechna = ds.Predplatne.Rows.Cast<DataRow>().Where(r => tito.Contains((int)r[4])).Select(r => (int)r[0]).ToArray();
            Assert.Equal(2, vsechna.Length);
            predplatne.FillByPredplatneAktivni(ds.Predplatne);
            Assert.Equal(new[] { vsechna[0] }, Ids(ds.Predplatne).Intersect(vsechna));

            // A user who still has a subscription can't be deleted. Deleting the subscription
            // first lets the user go.
            Assert.Throws<PostgresException>(() => uzivatele.DeleteUzivatele(prosly));
            Assert.Equal(1, predplatne.DeletePredplatne(vsechna[1]));
            Assert.Equal(1, uzivatele.DeleteUzivatele(prosly));
        }

        [Fact]
        public void ProfilAktualniPredplatneAZmenaHesla()
        {
            int clen = Uzivatel("Profil", 2);
            // One subscription lies in the past and one runs from today for thirty days. The
            // lookup by mail returns both.
            predplatne.InsertPredplatne(Den(-100), Den(-50), true, clen);
            predplatne.InsertPredplatne(Den(0), Den(30), true, clen);
            predplatne.FillByPredplatneByMail(ds.Predplatne, Mail("Profil"));
            Assert.Equal(2, ds.Predplatne.Rows.Count);

            // page_profil shows the text before the first space of each date.
            string od = predplatne.GetDataByAktualniPredplatneDlePrihlaseni(Mail("Profil")).Rows[0][1].ToString();
            // The current-subscription query puts the one that starts today in its first row.
            string @do = predplatne.GetDataByAktualniPredplatneDlePrihlaseni(Mail("Profil")).Rows[0][2].ToString();
            Assert.Equal(Den(0), od.Substring(0, od.IndexOf(' ')));
            Assert.Equal(Den(30), @do.Substring(0, @do.IndexOf(' ')));

            // The password is changed by mail and stored as a new hash, against which "nove"
            // verifies.
            Assert.Equal(1, uzivatele.UpdateHeslo("nove", Mail("Profil")));
            Assert.True(UzivateleTableAdapter.OverHeslo("nove", uzivatele.GetDataByPrihlasenyUzivatel(Mail("Profil")).Rows[0][8].ToString()));
        }

        [Fact]
        public void PlneniDvakratNechaJednuKopii()
        {
            // Filling the same table twice with the same query must leave the horse once, not
            // twice.
            int kun = Kun("Dvakrat");
            KoneTableAdapter kone = new KoneTableAdapter();
            kone.FillByFiltrJmeno(ds.Kone, "Dvakrat" + id);
            kone.FillByFiltrJmeno(ds.Kone, "Dvakrat" + id);
            Jen(kun, ds.Kone);
        }

        [Fact]
        public void SeznamyPlniSloupceKtereTabulkaMaOdZacatku()
        {
            // The grids make their columns from the empty tables, before the pages fill them.
            int[] predem = ds.Tables.Cast<DataTable>().Select(t => t.Columns.Count).ToArray();
            // Each of these queries must fill its table without changing the number of columns.
            // Any change would break the grids built from the empty tables.
            uzivatele.FillByUzivateleARole(ds.Uzivatele);
            new InformaceTableAdapter().FillByInformaceKoneUzivatele(ds.Informace);
            new JizdyTableAdapter().FillByKnihaJizd(ds.Jizdy);
            new KoneTableAdapter().Fill(ds.Kone);
            klienti.Fill(ds.Klienti);
            permice.FillByHistoriePermic(ds.Permice);
            predplatne.FillByUzivateleVsechnyPredplatne(ds.Predplatne);
            platby.FillByUzivatelePlatby(ds.Platby);
            new SluzbyTableAdapter().Fill(ds.Sluzby);
            Assert.Equal(predem, ds.Tables.Cast<DataTable>().Select(t => t.Columns.Count));
        }

        [Fact]
        public void SluzbaVlozenaUpravenaAVSeznamu()
        {
            Uzivatel("Sluzba", 1);
            SluzbyTableAdapter sluzby = new SluzbyTableAdapter();
            // DetailSluzbyWindow, for a Vedoucí, finds the worker by the surname typed.
            int pracovnik = Convert.ToInt32(uzivatele.GetDataPridatUzivatelePrijmeni("Sluzba" + id).Rows[0][0]);
            DateTime od = new DateTime(2026, 6, 1, 8, 0, 0);
            // The arguments are start, end, description, place and worker. The row is then found
            // through the fill by its unique description.
            sluzby.InsertSluzba(od, od.AddHours(8), "Krmeni" + id, "Staj", pracovnik);
            sluzby.Fill(ds.Sluzby);
            int sluzba = (int)ds.Sluzby.Rows.Cast<DataRow>().Single(r => (string)r[3] == "Krmeni" + id)[0];

            // The update takes the shift's key last and replaces start, end, description, place
            // and worker.
            sluzby.UpdateSluzby(od.AddDays(1), od.AddDays(1).AddHours(4), "Cisteni" + id, "Hala", pracovnik, sluzba);
            // The row holds start and end at 1 and 2, description at 3, place at 4 and the
            // worker's surname at 7. Convert.ToDateTime accepts whatever type the time columns
            // come back as.
            DataRow radek = sluzby.GetDataByDataBySluzby(sluzba)[0];
            Assert.Equal(od.AddDays(1), Convert.ToDateTime(radek[1]));
            Assert.Equal(od.AddDays(1).AddHours(4), Convert.ToDateTime(radek[2]));
            Assert.Equal("Cisteni" + id, radek[3]);
            Assert.Equal("Hala", radek[4]);
            Assert.Equal("Sluzba" + id, radek[7]);
            sluzby.Fill(ds.Sluzby);
            Assert.Contains(sluzba, Ids(ds.Sluzby));
        }

        [Fact]
        public void UpravaProfiluMeniJenJmenoPrijmeniATelefon()
        {
            Uzivatel("Upravit", 2);
            // The calls of EditUzivatelWindow: read the signed-in user, save the three fields.
            DataRow pred = uzivatele.GetDataByPrihlasenyUzivatel(Mail("Upravit"))[0];
            // Mail, role and the stored hash are read from the row and passed back unchanged. Only
            // first name, surname and phone take new values.
            uzivatele.UpdateUzivateleFull("Nove" + id, "Novak" + id, pred[3].ToString(), "111222333", Convert.ToInt32(pred[5]), pred[8].ToString(), Convert.ToInt32(pred[0]));
            DataRow po = uzivatele.GetDataByPrihlasenyUzivatel(Mail("Upravit"))[0];
            // The whole row is compared, and the hash at 8 is the same as before. Passing in the
            // stored hash leaves the password as it was.
            Assert.Equal(new object[] { pred[0], "Nove" + id, "Novak" + id, Mail("Upravit"), "111222333", 2, "Člen", false, pred[8] }, po.ItemArray);
        }

        [Fact]
        public void PermiceProKlientaDlePrijmeniVlozenaAUpravena()
        {
            int klient = Klient("Dialog");
            // DetailPermiceWindow finds the client by surname; an unknown one has no row.
            Assert.Throws<IndexOutOfRangeException>(() => klienti.GetDataByPridatKlientaPrijmeni("PNikdo" + id).Rows[0]);
            int idKlienta = Convert.ToInt32(klienti.GetDataByPridatKlientaPrijmeni("PDialog" + id).Rows[0][0]);
            permice.InsertPermice(10, Den(0), Den(30), false, idKlienta);
            permice.FillByHistoriePermic(ds.Permice);
            int pas = (int)ds.Permice.Rows.Cast<DataRow>().Single(r => (int)r[5] == klient)[0];
            // After the key, the pass row holds the entry count, start and end at midnight as
            // DateTime values, the paid flag, the client's key and the client's surname.
            Assert.Equal(new object[] { 10, DateTime.Today, DateTime.Today.AddDays(30), false, klient, "PDialog" + id }, permice.GetDataByDataByID(pas)[0].ItemArray.Skip(1));

            // The update takes the pass's key last. It changes the count to 8, moves both dates a
            // day later and marks the pass paid.
            permice.UpdatePermice(8, Den(1), Den(31), true, idKlienta, pas);
            Assert.Equal(new object[] { 8, DateTime.Today.AddDays(1), DateTime.Today.AddDays(31), true }, permice.GetDataByDataByID(pas)[0].ItemArray.Skip(1).Take(4));
        }

        [Fact]
        public void PredplatneProClenaDlePrijmeniVlozenoAUpraveno()
        {
            int clen = Uzivatel("Predpl", 2);
            predplatne.InsertPredplatne(Den(0), Den(365), false, clen);
            predplatne.FillByUzivateleVsechnyPredplatne(ds.Predplatne);
            int predpl = (int)ds.Predplatne.Rows.Cast<DataRow>().Single(r => (int)r[4] == clen)[0];
            // After the key, the row holds start, end, paid flag, the member's key and the
            // member's first name and surname.
            Assert.Equal(new object[] { DateTime.Today, DateTime.Today.AddDays(365), false, clen, "JPredpl" + id, "Predpl" + id }, predplatne.GetDataByDataByID(predpl)[0].ItemArray.Skip(1));

            // The start moves one day back and the end moves to a hundred days ahead, and the
            // subscription is marked paid.
            predplatne.UpdatePredplatne(Den(-1), Den(100), true, clen, predpl);
            Assert.Equal(new object[] { DateTime.Today.AddDays(-1), DateTime.Today.AddDays(100), true }, predplatne.GetDataByDataByID(predpl)[0].ItemArray.Skip(1).Take(3));
        }

        [Fact]
        public void UzivatelVlozenAUpravenIsRoliAHeslem()
        {
            int uzivatel = Uzivatel("Novy", 1);
            // This query has no flag column, so the role number is at 5, the role's name at 6 and
            // the hash at 7, one place earlier than in the login query.
            DataRow radek = uzivatele.GetDataByID(uzivatel)[0];
            Assert.Equal(1, radek[5]);
            Assert.True(UzivateleTableAdapter.OverHeslo("heslo", radek[7].ToString()));

            // A new plain password, "jine", is given here. The assertions below show it was stored
            // as a hash that verifies, and the role changed from 1 to 2.
            uzivatele.UpdateUzivateleFull("Jiri" + id, "Novy" + id, Mail("Novy"), "603", 2, "jine", uzivatel);
            radek = uzivatele.GetDataByID(uzivatel)[0];
            Assert.Equal(new object[] { uzivatel, "Jiri" + id, "Novy" + id, Mail("Novy"), "603", 2, "Člen" }, radek.ItemArray.Take(7));
            Assert.True(UzivateleTableAdapter.OverHeslo("jine", radek[7].ToString()));
        }

        [Fact]
        public void PlatbaSeZapornouCastkouJeVydajAUpravena()
        {
            int zamestnanec = Uzivatel("Platba", 1);
            double prijmy = Convert.ToDouble(platby.SelectPrijmy());
            double vydaje = Convert.ToDouble(platby.SelectVydaje());
            double vysledek = Convert.ToDouble(platby.ScalarVyslednaHodnota());
            // DetailPlatbyWindow marks a negative amount as an expense.
            double castka = -250;
            // For a negative amount the expense flag is true, so the income total stays the same.
            // The expense total and the result both fall by 250.
            platby.InsertPlatby(castka, Den(0), "Seno" + id, zamestnanec, castka < 0);
            Assert.Equal(prijmy, Convert.ToDouble(platby.SelectPrijmy()), 6);
            Assert.Equal(vydaje - 250, Convert.ToDouble(platby.SelectVydaje()), 6);
            Assert.Equal(vysledek - 250, Convert.ToDouble(platby.ScalarVyslednaHodnota()), 6);

            platby.FillByFiltrPopis(ds.Platby, "Seno" + id);
            int platba = Ids(ds.Platby).Single();
            // The update turns the payment into an income of 300 dated tomorrow. The result is
            // measured from the value before the insert, so the earlier −250 no longer counts.
            platby.UpdatePlatby(300, Den(1), "Oves" + id, zamestnanec, false, platba);
            Assert.Equal(new object[] { 300.0, DateTime.Today.AddDays(1), "Oves" + id, false }, platby.GetDataByDataByID(platba)[0].ItemArray.Skip(1).Take(4));
            Assert.Equal(vysledek + 300, Convert.ToDouble(platby.ScalarVyslednaHodnota()), 6);
        }
    }
}
