/*
 * odbc-text: stands in for the Windows ODBC text driver, registered with unixODBC as
 * "Microsoft Text Driver (*.txt; *.csv)" and "Microsoft Access Text Driver (*.txt, *.csv)".
 * A thin shim over Debian's SQLite ODBC driver (libsqlite3odbc.so, package libsqliteodbc), built
 * and registered by install.sh. SQLDriverConnect opens an in-memory SQLite database and loads
 * every file of the folder named by DefaultDir= or Dbq= (`\` read as `/`) whose extension is in
 * Extensions= (default asc,csv,tab,txt) as a table named after the file, e.g. [Orders.csv].
 * The file's section in the folder's schema.ini gives Format (CSVDelimited, TabDelimited,
 * Delimited(x)), ColNameHeader, the ColN=Name Type lines and DateTimeFormat (d m y h n s fields;
 * without one dates are read month first). Without a ColN line a column is named by the header
 * row (or Fn) and is INTEGER, DOUBLE or VARCHAR as all its values allow. Types map so that
 * System.Data.Odbc reads Long as Int32, Double as Double, DateTime as DateTime, Text as String,
 * Bit as Boolean. SQLExecDirect and SQLPrepare turn "SELECT [DISTINCT] TOP n ..." into
 * "SELECT ... LIMIT n", and a table named without brackets, Emp.csv or Emp#csv, into "Emp.csv";
 * every other call goes straight to the SQLite driver.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sql.h>
#include <sqlext.h>

#ifndef REAL_LIB
#define REAL_LIB "/usr/lib/x86_64-linux-gnu/odbc/libsqlite3odbc.so"
#endif
#define MAXCOL 256

/* The SQLite driver's own entry point (the shim's names shadow the ones overridden here). */
static void *real(const char *name)
{
	static void *lib;
	if (!lib) lib = dlopen(REAL_LIB, RTLD_NOW | RTLD_LOCAL);
	return lib ? dlsym(lib, name) : NULL;
}
#define REAL(f) ((__typeof__(&f))real(#f))

struct col { char name[256]; char type[16]; };

/* Names of the files loaded as tables, so that an unbracketed Emp.csv can be told from alias.column. */
static char *loaded[1024];
static int nloaded;

static int isloaded(const char *name)
{
	for (int i = 0; i < nloaded; i++)
		if (!strcasecmp(loaded[i], name)) return 1;
	return 0;
}

/* Copies the value of key in a connection string ("k=v;k={v;v}") into out; 1 if found. */
static int opt(const char *cs, const char *key, char *out, size_t max)
{
	const char *p = cs;
	while (*p) {
		while (*p == ' ' || *p == ';') p++;
		const char *eq = strchr(p, '='), *k = p, *v, *ve;
		if (!eq) return 0;
		const char *ke = eq;
		while (ke > k && ke[-1] == ' ') ke--;
		v = eq + 1;
		if (*v == '{') {
			ve = strchr(++v, '}');
			if (!ve) ve = v + strlen(v);
			p = *ve ? ve + 1 : ve;
		} else {
			ve = strchr(v, ';');
			if (!ve) ve = v + strlen(v);
			p = ve;
		}
		if ((size_t)(ke - k) == strlen(key) && !strncasecmp(k, key, ke - k)) {
			snprintf(out, max, "%.*s", (int)(ve - v), v);
			return 1;
		}
	}
	return 0;
}

static char *readall(const char *path)
{
	FILE *f = fopen(path, "rb");
	if (!f) return NULL;
	fseek(f, 0, SEEK_END);
	long n = ftell(f);
	fseek(f, 0, SEEK_SET);
	char *b = malloc(n + 1);
	b[fread(b, 1, n, f)] = 0;
	fclose(f);
	return b;
}

/* Splits the next record at *pp into fields in place ("..." unquoted, "" read as ");
 * returns the field count, or -1 at the end. */
static int record(char **pp, char delim, char **f, int max)
{
	char *p = *pp, *w, end;
	int n = 0;
	if (!*p) return -1;
	for (;;) {
		char *start = w = p;
		if (*p == '"') {
			for (p++; *p; ) {
				if (*p == '"' && p[1] != '"') { p++; break; }
				if (*p == '"') p++;
				*w++ = *p++;
			}
		}
		while (*p && *p != delim && *p != '\n' && *p != '\r') *w++ = *p++;
		end = *p;
		*w = 0;
		if (n < max) f[n++] = start;
		if (end && end == delim) { p++; continue; }
		if (end) p++;
		if (end == '\r' && *p == '\n') p++;
		break;
	}
	*pp = p;
	return n;
}

/* The body of section [name] of schema.ini text, up to the next section (malloc'd), or NULL. */
static char *section(const char *ini, const char *name)
{
	size_t n = strlen(name);
	for (const char *p = ini; p && *p; p = strchr(p, '\n'), p = p ? p + 1 : p) {
		while (*p == ' ' || *p == '\t') p++;
		if (*p != '[' || strncasecmp(p + 1, name, n) || p[n + 1] != ']') continue;
		const char *b = strchr(p, '\n'), *e;
		if (!b) return NULL;
		for (e = ++b; *e && !(e[0] == '\n' && e[1] == '['); e++)
			;
		return strndup(b, e - b);
	}
	return NULL;
}

/* Value of key= in a section body, trimmed, into out; 1 if found. */
static int inikey(const char *sec, const char *key, char *out, size_t max)
{
	size_t n = strlen(key);
	for (const char *p = sec; p && *p; p = strchr(p, '\n'), p = p ? p + 1 : p) {
		while (*p == ' ' || *p == '\t') p++;
		if (strncasecmp(p, key, n) || p[n] != '=') continue;
		const char *v = p + n + 1, *e = v + strcspn(v, "\r\n");
		while (e > v && isspace((unsigned char)e[-1])) e--;
		snprintf(out, max, "%.*s", (int)(e - v), v);
		return 1;
	}
	return 0;
}

/* SQLite declared type for a schema.ini type name. */
static const char *sqltype(const char *t)
{
	static const char *map[][2] = {
		{"Bit", "BIT"}, {"Byte", "TINYINT"}, {"Short", "SMALLINT"}, {"Long", "INTEGER"},
		{"Integer", "INTEGER"}, {"Currency", "DOUBLE"}, {"Single", "REAL"}, {"Double", "DOUBLE"},
		{"Float", "DOUBLE"}, {"DateTime", "TIMESTAMP"}, {"Date", "TIMESTAMP"}, {"Memo", "TEXT"},
		{"LongChar", "TEXT"},
	};
	for (size_t i = 0; i < sizeof map / sizeof *map; i++)
		if (!strcasecmp(t, map[i][0])) return map[i][1];
	return "VARCHAR";
}

/* Reads ColN=Name Type [Width n] lines of a section into cols; returns the highest N. */
static int schemacols(const char *sec, struct col *cols)
{
	int max = 0;
	for (const char *p = sec; p && *p; p = strchr(p, '\n'), p = p ? p + 1 : p) {
		char line[512], *v, *t, *w;
		int n;
		while (*p == ' ' || *p == '\t') p++;
		if (strncasecmp(p, "Col", 3) || !isdigit((unsigned char)p[3])) continue;
		snprintf(line, sizeof line, "%.*s", (int)strcspn(p, "\r\n"), p);
		n = atoi(line + 3);
		if (n < 1 || n > MAXCOL || !(v = strchr(line, '='))) continue;
		for (w = v + strlen(v); w > v && isspace((unsigned char)w[-1]); ) *--w = 0;
		if ((w = strrchr(v, ' ')) && isdigit((unsigned char)w[1]) && w - v > 6 && !strncasecmp(w - 6, " Width", 6))
			w[-6] = 0;
		t = strrchr(v + 1, ' ');
		strcpy(cols[n - 1].type, t ? sqltype(t + 1) : "VARCHAR");
		if (t) *t = 0;
		for (v++; *v == ' ' || *v == '"'; v++)
			;
		for (w = v + strlen(v); w > v && (w[-1] == ' ' || w[-1] == '"'); ) *--w = 0;
		snprintf(cols[n - 1].name, sizeof cols[n - 1].name, "%s", v);
		if (n > max) max = n;
	}
	return max;
}

/* v read with fmt's d m y h n s fields (ISO order when v starts with a 4-digit year) as
 * "YYYY-MM-DD HH:MM:SS" in out; v itself if it has fewer than three numbers. */
static const char *todate(const char *v, const char *fmt, char *out)
{
	static const int iso[6] = {0, 1, 2, 3, 4, 5};
	const char *order = "ymdhns", *s = v, *o;
	int val[6] = {0}, idx[6], nf = 0, k = 0;
	const int *use = idx;
	for (const char *q = fmt; *q && nf < 6; ) {
		char c = tolower((unsigned char)*q);
		if (!(o = strchr(order, c)) || !c) { q++; continue; }
		idx[nf] = (c == 'm' && nf && idx[nf - 1] == 3) ? 4 : o - order;
		nf++;
		while (tolower((unsigned char)*q) == c) q++;
	}
	while (*s && !isdigit((unsigned char)*s)) s++;
	if (strspn(s, "0123456789") == 4 && (!nf || idx[0] != 0)) use = iso, nf = 6;
	while (*s && k < nf) {
		val[use[k++]] = atoi(s);
		s += strspn(s, "0123456789");
		while (*s && !isdigit((unsigned char)*s)) s++;
	}
	if (k < 3) return v;
	if (val[0] < 100) val[0] += val[0] < 30 ? 2000 : 1900;
	if (strcasestr(v, "PM") && val[3] < 12) val[3] += 12;
	else if (strcasestr(v, "AM") && val[3] == 12) val[3] = 0;
	snprintf(out, 80, "%04d-%02d-%02d %02d:%02d:%02d", val[0], val[1], val[2], val[3], val[4], val[5]);
	return out;
}

/* Appends identifier s double-quoted to b. */
static void quoteid(char *b, const char *s)
{
	b += strlen(b);
	*b++ = '"';
	for (; *s; s++) {
		if (*s == '"') *b++ = '"';
		*b++ = *s;
	}
	strcpy(b, "\"");
}

static void exec(SQLHSTMT st, const char *sql)
{
	REAL(SQLExecDirect)(st, (SQLCHAR *)sql, SQL_NTS);
	REAL(SQLFreeStmt)(st, SQL_CLOSE);
}

/* Loads one file of the folder as table [file]. */
static void loadfile(SQLHDBC dbc, const char *dir, const char *file, const char *ini)
{
	char path[4352], val[64], fmt[64] = "mm/dd/yyyy hh:nn:ss", delim = ',', *f[MAXCOL], **cells = NULL;
	char *buf, *p, *sec = ini ? section(ini, file) : NULL, *sql, (*dates)[80];
	struct col *cols = calloc(MAXCOL, sizeof *cols);
	int hdr = 1, ncol, n, first = 1, i;
	size_t nrow = 0, cap = 0, r;
	SQLHSTMT st;
	snprintf(path, sizeof path, "%s/%s", dir, file);
	if (!(buf = readall(path))) { free(sec); free(cols); return; }
	if (!isloaded(file) && nloaded < 1024) loaded[nloaded++] = strdup(file);
	if (sec && inikey(sec, "Format", val, sizeof val)) {
		if (!strcasecmp(val, "TabDelimited")) delim = '\t';
		else if (!strncasecmp(val, "Delimited(", 10) && val[10] && val[11] == ')') delim = val[10];
	}
	if (sec && inikey(sec, "ColNameHeader", val, sizeof val)) hdr = strcasecmp(val, "False") != 0;
	if (sec) inikey(sec, "DateTimeFormat", fmt, sizeof fmt);
	ncol = sec ? schemacols(sec, cols) : 0;
	for (p = buf; (n = record(&p, delim, f, MAXCOL)) >= 0; ) {
		if (n == 1 && !*f[0]) continue;
		if (first) {
			first = 0;
			if (n > ncol) ncol = n;
			for (i = 0; i < ncol; i++)
				if (!cols[i].name[0]) snprintf(cols[i].name, sizeof cols[i].name, "%s", hdr && i < n && *f[i] ? f[i] : "");
			for (i = 0; i < ncol; i++)
				if (!cols[i].name[0]) snprintf(cols[i].name, sizeof cols[i].name, "F%d", i + 1);
			if (hdr) continue;
		}
		if (nrow == cap) cells = realloc(cells, (cap = cap ? cap * 2 : 64) * ncol * sizeof *cells);
		for (i = 0; i < ncol; i++) cells[nrow * ncol + i] = i < n ? f[i] : NULL;
		nrow++;
	}
	for (i = 0; i < ncol; i++) {
		int isint = 1, isnum = 1;
		if (cols[i].type[0]) continue;
		for (r = 0; r < nrow; r++) {
			char *v = cells[r * ncol + i], *e;
			if (!v || !*v) continue;
			long l = strtol(v, &e, 10);
			isint &= !*e && l >= -2147483647L - 1 && l <= 2147483647L;
			strtod(v, &e);
			isnum &= !*e;
		}
		strcpy(cols[i].type, isint ? "INTEGER" : isnum ? "DOUBLE" : "VARCHAR");
	}
	sql = malloc(ncol * 560 + 2 * strlen(file) + 64);
	dates = malloc(ncol * sizeof *dates);
	strcpy(sql, "CREATE TABLE ");
	quoteid(sql, file);
	for (i = 0; i < ncol; i++) {
		strcat(sql, i ? ", " : " (");
		quoteid(sql, cols[i].name);
		strcat(strcat(sql, " "), cols[i].type);
	}
	strcat(sql, ")");
	REAL(SQLAllocHandle)(SQL_HANDLE_STMT, dbc, &st);
	exec(st, sql);
	strcpy(sql, "INSERT INTO ");
	quoteid(sql, file);
	for (i = 0; i < ncol; i++) strcat(sql, i ? ",?" : " VALUES (?");
	strcat(sql, ")");
	REAL(SQLPrepare)(st, (SQLCHAR *)sql, SQL_NTS);
	for (r = 0; r < nrow; r++) {
		SQLLEN ind[MAXCOL];
		for (i = 0; i < ncol; i++) {
			const char *v = cells[r * ncol + i];
			if (v && *v && !strcmp(cols[i].type, "TIMESTAMP")) v = todate(v, fmt, dates[i]);
			else if (v && *v && !strcmp(cols[i].type, "BIT"))
				v = strchr("TtYy-1", *v) ? "1" : (strcasecmp(v, "on") ? "0" : "1");
			ind[i] = v && *v ? SQL_NTS : SQL_NULL_DATA;
			REAL(SQLBindParameter)(st, i + 1, SQL_PARAM_INPUT, SQL_C_CHAR, SQL_VARCHAR, v && *v ? strlen(v) : 1, 0,
				(SQLPOINTER)(v ? v : ""), 0, &ind[i]);
		}
		REAL(SQLExecute)(st);
		REAL(SQLFreeStmt)(st, SQL_CLOSE);
	}
	REAL(SQLFreeHandle)(SQL_HANDLE_STMT, st);
	free(dates); free(sql); free(cells); free(buf); free(sec); free(cols);
}

/* Loads every file of dir whose extension is in the comma list ext, in one transaction. */
static void loaddir(SQLHDBC dbc, const char *dir, const char *ext)
{
	DIR *d = opendir(dir);
	struct dirent *e;
	char path[4352], *ini = NULL;
	if (!d) return;
	while ((e = readdir(d)))
		if (!strcasecmp(e->d_name, "schema.ini")) {
			snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
			ini = readall(path);
		}
	rewinddir(d);
	REAL(SQLSetConnectAttr)(dbc, SQL_ATTR_AUTOCOMMIT, (SQLPOINTER)SQL_AUTOCOMMIT_OFF, 0);
	while ((e = readdir(d))) {
		const char *dot = strrchr(e->d_name, '.'), *x;
		size_t n;
		if (!dot || e->d_type == DT_DIR) continue;
		for (x = ext, n = strlen(++dot); *x; x += strcspn(x, ","), x += *x == ',') {
			while (*x == ' ') x++;
			if (!strncasecmp(x, dot, n) && (!x[n] || x[n] == ',' || x[n] == ' ')) {
				loadfile(dbc, dir, e->d_name, ini);
				break;
			}
		}
	}
	REAL(SQLEndTran)(SQL_HANDLE_DBC, dbc, SQL_COMMIT);
	REAL(SQLSetConnectAttr)(dbc, SQL_ATTR_AUTOCOMMIT, (SQLPOINTER)SQL_AUTOCOMMIT_ON, 0);
	closedir(d);
	free(ini);
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC dbc, SQLHWND win, SQLCHAR *in, SQLSMALLINT inlen, SQLCHAR *out,
	SQLSMALLINT outmax, SQLSMALLINT *outlen, SQLUSMALLINT how)
{
	char cs[8192], dir[4096] = ".", ext[256] = "asc,csv,tab,txt";
	SQLRETURN r;
	snprintf(cs, sizeof cs, "%.*s", inlen == SQL_NTS ? (int)strlen((char *)in) : inlen, (char *)in);
	if (!opt(cs, "DefaultDir", dir, sizeof dir)) opt(cs, "Dbq", dir, sizeof dir);
	opt(cs, "Extensions", ext, sizeof ext);
	for (char *c = dir; *c; c++)
		if (*c == '\\') *c = '/';
	r = REAL(SQLDriverConnect)(dbc, win, (SQLCHAR *)"Database=:memory:", SQL_NTS, out, outmax, outlen,
		SQL_DRIVER_NOPROMPT);
	if (SQL_SUCCEEDED(r)) loaddir(dbc, dir, ext);
	return r;
}

/* A malloc'd copy of sql with each "SELECT [DISTINCT|ALL] TOP n" made "SELECT ..." and " LIMIT n"
 * put where that SELECT ends (its closing parenthesis, or the end before any ';'), and each
 * unquoted name#ext, or name.ext that names a loaded file, made "name.ext". */
static char *rewrite(const char *sql, SQLINTEGER len)
{
	size_t n = len == SQL_NTS ? strlen(sql) : (size_t)len, end = n, i = 0, o = 0;
	char *out = malloc(n * 2 + 64), top[64][24] = {{0}};
	int depth = 0, q = 0;
	while (end && (isspace((unsigned char)sql[end - 1]) || sql[end - 1] == ';')) end--;
	while (i < end) {
		char c = sql[i];
		if (q) { if (c == q) q = 0; out[o++] = sql[i++]; continue; }
		if ((isalpha((unsigned char)c) || c == '_') && !(i && (isalnum((unsigned char)sql[i - 1]) || strchr("_.#@$", sql[i - 1])))) {
			size_t a = i, b;
			while (a < end && (isalnum((unsigned char)sql[a]) || sql[a] == '_')) a++;
			for (b = a + 1; b < end && (isalnum((unsigned char)sql[b]) || sql[b] == '_'); b++)
				;
			if (a < end && (sql[a] == '.' || sql[a] == '#') && b > a + 1 && b - i < 256) {
				char name[256];
				snprintf(name, sizeof name, "%.*s.%.*s", (int)(a - i), sql + i, (int)(b - a - 1), sql + a + 1);
				if (sql[a] == '#' || isloaded(name)) {
					o += sprintf(out + o, "\"%s\"", name);
					i = b;
					continue;
				}
			}
		}
		if (c == '\'' || c == '"') q = c;
		else if (c == '[') q = ']';
		else if (c == '(' && depth < 63) top[++depth][0] = 0;
		else if (c == ')' && depth > 0) {
			o += sprintf(out + o, "%s", top[depth]);
			depth--;
		} else if (!strncasecmp(sql + i, "select", 6) && (!i || !(isalnum((unsigned char)sql[i - 1]) || sql[i - 1] == '_'))) {
			size_t j = i + 6, k, d;
			while (j < end && isspace((unsigned char)sql[j])) j++;
			k = j;
			if (!strncasecmp(sql + j, "distinct", 8) && isspace((unsigned char)sql[j + 8])) j += 8;
			else if (!strncasecmp(sql + j, "all", 3) && isspace((unsigned char)sql[j + 3])) j += 3;
			while (j > k && j < end && isspace((unsigned char)sql[j])) j++;
			if (!strncasecmp(sql + j, "top", 3) && isspace((unsigned char)sql[j + 3])) {
				for (d = j + 3; d < end && isspace((unsigned char)sql[d]); d++)
					;
				size_t digits = strspn(sql + d, "0123456789");
				if (digits && digits < 12 && d + digits < end && isspace((unsigned char)sql[d + digits])) {
					snprintf(top[depth], sizeof top[depth], " LIMIT %.*s", (int)digits, sql + d);
					memcpy(out + o, sql + i, j - i);
					o += j - i;
					i = d + digits;
					continue;
				}
			}
		}
		out[o++] = sql[i++];
	}
	o += sprintf(out + o, "%s", top[0]);
	memcpy(out + o, sql + end, n - end);
	out[o + n - end] = 0;
	return out;
}

SQLRETURN SQL_API SQLExecDirect(SQLHSTMT st, SQLCHAR *sql, SQLINTEGER len)
{
	char *s = rewrite((char *)sql, len);
	SQLRETURN r = REAL(SQLExecDirect)(st, (SQLCHAR *)s, SQL_NTS);
	free(s);
	return r;
}

SQLRETURN SQL_API SQLPrepare(SQLHSTMT st, SQLCHAR *sql, SQLINTEGER len)
{
	char *s = rewrite((char *)sql, len);
	SQLRETURN r = REAL(SQLPrepare)(st, (SQLCHAR *)s, SQL_NTS);
	free(s);
	return r;
}
