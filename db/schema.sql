-- PostgreSQL schema of BP_IS: the tables, the two roles and the first account to log in with.
-- Dates are timestamp and flags boolean; foreign keys have no cascade, so a row still in use
-- cannot be deleted.

CREATE TABLE Role (
    ID serial PRIMARY KEY,
    Nazev text NOT NULL,
    JeVedouci boolean NOT NULL
);

CREATE TABLE Uzivatele (
    ID serial PRIMARY KEY,
    Jmeno text NOT NULL,
    Prijmeni text NOT NULL,
    Email text NOT NULL UNIQUE,
    Telefon text,
    ID_role integer NOT NULL REFERENCES Role (ID),
    Heslo text NOT NULL
);

CREATE TABLE Klienti (
    ID serial PRIMARY KEY,
    Jmeno text,
    Prijmeni text,
    Telefon text,
    Email text,
    Poznamka text
);

CREATE TABLE Permice (
    ID serial PRIMARY KEY,
    PocetJizd integer,
    PlatnostOd timestamp,
    PlatnostDo timestamp,
    Zaplaceno boolean,
    ID_klienta integer NOT NULL REFERENCES Klienti (ID)
);

CREATE TABLE Predplatne (
    ID serial PRIMARY KEY,
    PlatnostOd timestamp,
    PlatnostDo timestamp,
    Zaplaceno boolean,
    ID_uzivatele integer NOT NULL REFERENCES Uzivatele (ID)
);

CREATE TABLE Kone (
    ID serial PRIMARY KEY,
    Jmeno text,
    Druh text,
    DatumNarozeni timestamp,
    Barva text,
    Pohlavi text,
    Poznamka text
);

CREATE TABLE Jizdy (
    ID serial PRIMARY KEY,
    CasOd timestamp,
    CasDo timestamp,
    Misto text,
    Poznamka text,
    ID_kone integer REFERENCES Kone (ID),
    ID_klienta integer REFERENCES Klienti (ID),
    ID_uzivatele integer REFERENCES Uzivatele (ID)
);

CREATE TABLE Informace (
    ID serial PRIMARY KEY,
    Nadpis text,
    Popis text,
    DatumOd timestamp,
    DatumDo timestamp,
    Prioritni boolean,
    ID_kone integer REFERENCES Kone (ID),
    ID_uzivatele integer REFERENCES Uzivatele (ID)
);

CREATE TABLE Platby (
    ID serial PRIMARY KEY,
    Castka double precision,
    Datum timestamp,
    Popis text,
    Vydaj boolean,
    ID_uzivatele integer NOT NULL REFERENCES Uzivatele (ID)
);

CREATE TABLE Sluzby (
    ID serial PRIMARY KEY,
    DatumOd timestamp,
    DatumDo timestamp,
    NaplnPrace text,
    Pracoviste text,
    ID_uzivatele integer NOT NULL REFERENCES Uzivatele (ID)
);

-- Role 1 is Vedoucí (JeVedouci true), role 2 Člen (false).
INSERT INTO Role (Nazev, JeVedouci) VALUES ('Vedoucí', true), ('Člen', false);

-- The first account, password admin (stored as "salt:hash", see UzivateleTableAdapter.HashHesla);
-- change it under Profil after the first login.
INSERT INTO Uzivatele (Jmeno, Prijmeni, Email, Telefon, ID_role, Heslo)
VALUES ('Správce', 'Systému', 'admin@bpis.cz', '', 1, 'fGBd3o12USvF0oKLA0LY3Q==:5jCWi7Jl0ROV91ioOgGCRkUz5OxfggrtETWEiXH9V/k=');
