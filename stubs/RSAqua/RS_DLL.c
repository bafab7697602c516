/*
 * Stand-in for RS_DLL.dll, the native library of the RSAqua water-billing system (outside code that
 * cannot be had here). Mono maps RS_DLL.dll to this library (bin/libRS_DLL.so, see nfk.dll.config).
 *
 * The "konfiguracja" string that every call gets is the path of a text file holding the stand-in's
 * data, one record a line, fields separated by ';':
 *   OPERATOR;id;login                      operators known to RSAqua
 *   KONTRAHENT;id;konto;saldo              contractors: bank account and balance owed (in grosze) before any payment
 *   RAPORT;id;dzien;numeracja;operator     cash/bank reports (dzien: OLE date, whole day)
 *   ZAPLATA;id;kth;kwotazap;kwotaods;data;faktura;numeracja;raport;operator;opis   payments taken in
 * A contractor's balance on a day is its KONTRAHENT balance less the payments dated before that day.
 * Errors: -1 no or unreadable data file, -2 no such contractor, -3 no such report or operator.
 * Dates come as OLE Automation dates (double), bool as a 4-byte int, strings as UTF-8.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>
#include <math.h>
#include <sys/file.h>

#define LINIA 1024

typedef int (*Wiersz)(char **pola, int n, void *ctx);

/* Reads the file line by line and hands each split line to f; returns -1 when the file is missing. */
static int czytaj(const char *plik, Wiersz f, void *ctx)
{
    FILE *fp = fopen(plik, "r");
    char linia[LINIA];
    if (!fp)
        return -1;
    flock(fileno(fp), LOCK_SH);
    while (fgets(linia, sizeof linia, fp)) {
        char *pola[12];
        int n = 0;
        char *s = linia, *p;
        linia[strcspn(linia, "\r\n")] = 0;
        while (n < 12 && (p = strsep(&s, ";")) != NULL)
            pola[n++] = p;
        if (n > 0 && f(pola, n, ctx))
            break;
    }
    flock(fileno(fp), LOCK_UN);
    fclose(fp);
    return 0;
}

struct Szukaj { const char *rodzaj; const char *klucz; int64_t max; char wynik[LINIA]; int znaleziono; };

static int szukaj(char **pola, int n, void *ctx)
{
    struct Szukaj *sz = ctx;
    if (strcmp(pola[0], sz->rodzaj) != 0 || n < 2)
        return 0;
    if (atoll(pola[1]) > sz->max)
        sz->max = atoll(pola[1]);
    if (sz->klucz && !sz->znaleziono && n > 2 && strcasecmp(pola[2], sz->klucz) == 0) {
        sz->znaleziono = 1;
        snprintf(sz->wynik, sizeof sz->wynik, "%s", pola[1]);
    }
    return 0;
}

/* Appends a record with the next id of its kind; returns the id, or -1. */
static int64_t dopisz(const char *plik, const char *rodzaj, const char *reszta)
{
    struct Szukaj sz = { rodzaj, NULL, 0 };
    FILE *fp;
    if (czytaj(plik, szukaj, &sz) < 0 || (fp = fopen(plik, "a")) == NULL)
        return -1;
    flock(fileno(fp), LOCK_EX);
    fprintf(fp, "%s;%lld;%s\n", rodzaj, (long long)(sz.max + 1), reszta);
    flock(fileno(fp), LOCK_UN);
    fclose(fp);
    return sz.max + 1;
}

int32_t RS_JakiToOperator(const char *konfiguracja, const char *login, int32_t tryb_testowy)
{
    struct Szukaj sz = { "OPERATOR", login, 0 };
    if (!login || czytaj(konfiguracja, szukaj, &sz) < 0)
        return -1;
    return sz.znaleziono ? atoi(sz.wynik) : -3;
}

struct Raport { double dzienOd, dzienDo; int64_t numeracja, id; };

static int szukajRaportu(char **pola, int n, void *ctx)
{
    struct Raport *r = ctx;
    if (n >= 5 && strcmp(pola[0], "RAPORT") == 0 && atoll(pola[3]) == r->numeracja
        && atof(pola[2]) >= r->dzienOd && atof(pola[2]) <= r->dzienDo) {
        r->id = atoll(pola[1]);
        return 1;
    }
    return 0;
}

/* operacja 0: the report of the numbering for the days given (0 when there is none); 1: opens a new one. */
int64_t RS_RaportKasowyBankowy(const char *konfiguracja, double datapocz, double datakon, int64_t numeracja_id,
    int16_t operacja, int32_t tryb_testowy, int64_t operator_id)
{
    struct Raport r = { floor(datapocz), floor(datakon), numeracja_id, 0 };
    char reszta[LINIA];
    if (czytaj(konfiguracja, szukajRaportu, &r) < 0)
        return -1;
    if (operacja == 0 || r.id > 0)
        return r.id;
    snprintf(reszta, sizeof reszta, "%.0f;%lld;%lld", floor(datapocz), (long long)numeracja_id, (long long)operator_id);
    return dopisz(konfiguracja, "RAPORT", reszta);
}

struct Saldo { int64_t kth; double dzien; int jest; long long saldo; char konto[64]; };

static int liczSaldo(char **pola, int n, void *ctx)
{
    struct Saldo *s = ctx;
    if (n >= 4 && strcmp(pola[0], "KONTRAHENT") == 0 && atoll(pola[1]) == s->kth) {
        s->jest = 1;
        s->saldo += atoll(pola[3]);
        snprintf(s->konto, sizeof s->konto, "%s", pola[2]);
    } else if (n >= 6 && strcmp(pola[0], "ZAPLATA") == 0 && atoll(pola[2]) == s->kth && atof(pola[5]) < s->dzien) {
        s->saldo -= atoll(pola[3]) + atoll(pola[4]);
    }
    return 0;
}

int32_t RS_DajDaneKontrahentaDlaIntegracji(const char *konfiguracja, int64_t idKontrahent, double DataSaldo,
    int32_t tryb_testowy, char **out_konto, int32_t *out_saldo)
{
    struct Saldo s = { idKontrahent, DataSaldo, 0, 0, "" };
    if (czytaj(konfiguracja, liczSaldo, &s) < 0)
        return -1;
    if (!s.jest)
        return -2;
    /* the account is written over the caller's buffer, as far as it reaches */
    if (out_konto && *out_konto) {
        size_t miejsce = strlen(*out_konto);
        strncpy(*out_konto, s.konto, miejsce);
        (*out_konto)[miejsce] = 0;
    }
    *out_saldo = (int32_t)s.saldo;
    return 0;
}

struct Istnieje { const char *rodzaj; int64_t id; int jest; };

static int istnieje(char **pola, int n, void *ctx)
{
    struct Istnieje *i = ctx;
    if (n >= 2 && strcmp(pola[0], i->rodzaj) == 0 && atoll(pola[1]) == i->id)
        return i->jest = 1;
    return 0;
}

/* Takes a payment (amounts in grosze) into the report given; returns its id. */
int64_t RS_Zaplata_dodaj(const char *konfiguracja, int32_t kwotazap, int32_t kwotaods, double datazap, int64_t faktura_id,
    int64_t numeracja_id, int64_t numer_raportu_id, int32_t tryb_testowy, const char *opis, int64_t kontrahent_id,
    int64_t operator_id, int32_t przelicz)
{
    struct Istnieje kth = { "KONTRAHENT", kontrahent_id, 0 }, rap = { "RAPORT", numer_raportu_id, 0 }, ope = { "OPERATOR", operator_id, 0 };
    char reszta[LINIA], tekst[512];
    size_t i;
    if (czytaj(konfiguracja, istnieje, &kth) < 0)
        return -1;
    czytaj(konfiguracja, istnieje, &rap);
    czytaj(konfiguracja, istnieje, &ope);
    if (!kth.jest)
        return -2;
    if (!rap.jest || !ope.jest)
        return -3;
    snprintf(tekst, sizeof tekst, "%s", opis ? opis : "");
    for (i = 0; tekst[i]; i++)
        if (tekst[i] == ';' || tekst[i] == '\n' || tekst[i] == '\r')
            tekst[i] = ' ';
    snprintf(reszta, sizeof reszta, "%lld;%d;%d;%.6f;%lld;%lld;%lld;%lld;%s", (long long)kontrahent_id, kwotazap, kwotaods,
        datazap, (long long)faktura_id, (long long)numeracja_id, (long long)numer_raportu_id, (long long)operator_id, tekst);
    return dopisz(konfiguracja, "ZAPLATA", reszta);
}
