/* Stands in for SQLite.Interop.dll, the native part of System.Data.SQLite (shipped for Windows x64 only): the *_interop entry points over Debian's libsqlite3. */
#include <string.h>
#include <sqlite3.h>

#define TEXT_LEN(s, len) do { if (len) *(len) = (s) ? (int)strlen(s) : 0; } while (0)

static void last_rows_affected(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(ctx, sqlite3_changes(sqlite3_context_db_handle(ctx)));
}

/* SQL Server's CHARINDEX(needle, haystack), which the EF6 provider emits for string.Contains(variable): 1-based position, 0 if absent. */
static void charindex(sqlite3_context *ctx, int argc, sqlite3_value **argv)
{
    const char *n = (const char *)sqlite3_value_text(argv[0]), *h = (const char *)sqlite3_value_text(argv[1]);
    const char *p = (n && h) ? strstr(h, n) : NULL;
    if (!n || !h) sqlite3_result_null(ctx); else sqlite3_result_int(ctx, p ? (int)(p - h) + 1 : 0);
}

int sqlite3_open_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(file, db, flags, (vfs && *vfs) ? vfs : NULL);
    if (rc == SQLITE_OK)
        rc = sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, NULL, last_rows_affected, NULL, NULL);
    if (rc == SQLITE_OK)
        rc = sqlite3_create_function(*db, "CHARINDEX", 2, SQLITE_UTF8 | SQLITE_DETERMINISTIC, NULL, charindex, NULL, NULL);
    return rc;
}

int sqlite3_close_interop(sqlite3 *db)
{
    return sqlite3_close_v2(db);
}

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int nBytes, sqlite3_stmt **stmt, const char **tail, int *nRemain)
{
    int rc = sqlite3_prepare_v2(db, sql, nBytes, stmt, tail);
    *nRemain = (*tail && nBytes >= 0) ? nBytes - (int)(*tail - sql) : 0;
    if (*nRemain < 0)
        *nRemain = 0;
    return rc;
}

int sqlite3_finalize_interop(sqlite3_stmt *stmt)
{
    return sqlite3_finalize(stmt);
}

int sqlite3_reset_interop(sqlite3_stmt *stmt)
{
    return sqlite3_reset(stmt);
}

int sqlite3_changes_interop(sqlite3 *db)
{
    return sqlite3_changes(db);
}

const char *sqlite3_errmsg_interop(sqlite3 *db, int *len)
{
    const char *s = sqlite3_errmsg(db);
    TEXT_LEN(s, len);
    return s;
}

#define COLUMN_TEXT(name, call) \
    const char *name(sqlite3_stmt *stmt, int i, int *len) \
    { \
        const char *s = call(stmt, i); \
        TEXT_LEN(s, len); \
        return s; \
    }

COLUMN_TEXT(sqlite3_column_name_interop, sqlite3_column_name)
COLUMN_TEXT(sqlite3_column_decltype_interop, sqlite3_column_decltype)
COLUMN_TEXT(sqlite3_column_database_name_interop, sqlite3_column_database_name)
COLUMN_TEXT(sqlite3_column_table_name_interop, sqlite3_column_table_name)
COLUMN_TEXT(sqlite3_column_origin_name_interop, sqlite3_column_origin_name)
COLUMN_TEXT(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name)

const char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int i, int *len)
{
    const char *s = (const char *)sqlite3_column_text(stmt, i);
    *len = sqlite3_column_bytes(stmt, i);
    return s;
}

const char *sqlite3_value_text_interop(sqlite3_value *value, int *len)
{
    const char *s = (const char *)sqlite3_value_text(value);
    *len = sqlite3_value_bytes(value);
    return s;
}

int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *dbName, const char *table, const char *column,
    const char **type, const char **collSeq, int *notNull, int *primaryKey, int *autoInc, int *typeLen, int *collLen)
{
    int rc;
    *type = *collSeq = NULL;
    rc = sqlite3_table_column_metadata(db, dbName, table, column, type, collSeq, notNull, primaryKey, autoInc);
    TEXT_LEN(*type, typeLen);
    TEXT_LEN(*collSeq, collLen);
    return rc;
}

const char *interop_libversion(void)
{
    return sqlite3_libversion();
}

const char *interop_sourceid(void)
{
    return sqlite3_sourceid();
}

int interop_compileoption_used(const char *name)
{
    return sqlite3_compileoption_used(name);
}

const char *interop_compileoption_get(int n)
{
    return sqlite3_compileoption_get(n);
}
