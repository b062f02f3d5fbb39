/* Stand-in for msi.dll under Mono on Linux: the launcher's (062) check whether a shortcut is a Windows
   Installer (advertised) shortcut. No product is installed by Windows Installer here: no shortcut has
   an installer target and no component is installed.
   The database calls of WiX's Windows Installer library (Microsoft.Deployment.WindowsInstaller), for
   the VPN installer's (069) kit check: a database is the plain text form of its Property table (the
   .idt form: three header lines, then a "Property<TAB>Value" line a row), and a view runs
   SELECT `Value` FROM `Property` WHERE `Property` = '<name>', giving one record a matching row. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_FUNCTION_FAILED 1627
#define INSTALLSTATE_UNKNOWN (-1)

typedef uint16_t WCHAR;

unsigned MsiGetShortcutTargetW(const WCHAR *shortcut, WCHAR *product, WCHAR *feature, WCHAR *component)
{
    if (product != 0)
        product[0] = 0;
    if (feature != 0)
        feature[0] = 0;
    if (component != 0)
        component[0] = 0;
    return ERROR_FUNCTION_FAILED;
}

int MsiGetComponentPathW(const WCHAR *product, const WCHAR *component, WCHAR *path, uint32_t *size)
{
    return INSTALLSTATE_UNKNOWN;
}

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_OPEN_FAILED 110
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_BAD_QUERY_SYNTAX 1615

enum kind { FREE, DATABASE, VIEW, RECORD };

/* A handle: a database (its file), a view (its database, the property it selects, its rows left)
   or a record (its fields). */
struct object {
    enum kind kind;
    char path[1024];
    int database;
    char key[256];
    int pending;
    unsigned fields;
    char *values[4];
};

static struct object objects[256];

static int new_object(enum kind kind)
{
    for (int h = 1; h < 256; h++)
        if (objects[h].kind == FREE)
        {
            memset(&objects[h], 0, sizeof objects[h]);
            objects[h].kind = kind;
            return h;
        }
    return 0;
}

static struct object *get(int handle, enum kind kind)
{
    if (handle <= 0 || handle >= 256 || objects[handle].kind != kind)
        return 0;
    return &objects[handle];
}

/* UTF-16 to UTF-8 (the basic plane). */
static void narrow(const WCHAR *in, char *out, size_t size)
{
    size_t n = 0;
    for (; in != 0 && *in != 0 && n + 4 < size; in++)
    {
        unsigned c = *in;
        if (c < 0x80)
            out[n++] = (char)c;
        else if (c < 0x800)
        {
            out[n++] = (char)(0xC0 | (c >> 6));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            out[n++] = (char)(0xE0 | (c >> 12));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = 0;
}

/* UTF-8 to UTF-16 length and copy; returns the length in characters. */
static unsigned widen(const char *in, WCHAR *out, unsigned size)
{
    unsigned n = 0;
    const unsigned char *p = (const unsigned char *)in;
    while (*p != 0)
    {
        unsigned c = *p++;
        if (c >= 0xE0 && p[0] != 0 && p[1] != 0)
        {
            c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
            p += 2;
        }
        else if (c >= 0xC0 && p[0] != 0)
        {
            c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
            p++;
        }
        if (out != 0 && n + 1 < size)
            out[n] = (WCHAR)c;
        n++;
    }
    if (out != 0 && size > 0)
        out[n < size ? n : size - 1] = 0;
    return n;
}

unsigned MsiOpenDatabaseW(const WCHAR *path, intptr_t persist, int *handle)
{
    struct object *db;
    int h;
    FILE *file;
    *handle = 0;
    h = new_object(DATABASE);
    if (h == 0)
        return ERROR_OPEN_FAILED;
    db = &objects[h];
    narrow(path, db->path, sizeof db->path);
    file = fopen(db->path, "r");
    if (file == 0)
    {
        db->kind = FREE;
        return ERROR_OPEN_FAILED;
    }
    fclose(file);
    *handle = h;
    return ERROR_SUCCESS;
}

unsigned MsiDatabaseOpenViewW(int database, const WCHAR *query, int *handle)
{
    char sql[1024];
    const char *from, *key, *end;
    struct object *view;
    int h;
    *handle = 0;
    if (get(database, DATABASE) == 0)
        return ERROR_INVALID_HANDLE;
    narrow(query, sql, sizeof sql);
    from = strstr(sql, "FROM `Property`");
    key = strstr(sql, "WHERE `Property` = '");
    if (strncmp(sql, "SELECT `Value`", 14) != 0 || from == 0 || key == 0)
        return ERROR_BAD_QUERY_SYNTAX;
    key += strlen("WHERE `Property` = '");
    end = strchr(key, '\'');
    if (end == 0 || (size_t)(end - key) >= sizeof view->key)
        return ERROR_BAD_QUERY_SYNTAX;
    h = new_object(VIEW);
    if (h == 0)
        return ERROR_OPEN_FAILED;
    view = &objects[h];
    view->database = database;
    memcpy(view->key, key, (size_t)(end - key));
    view->key[end - key] = 0;
    *handle = h;
    return ERROR_SUCCESS;
}

unsigned MsiViewExecute(int handle, int record)
{
    struct object *view = get(handle, VIEW);
    if (view == 0)
        return ERROR_INVALID_HANDLE;
    view->pending = 1;
    return ERROR_SUCCESS;
}

/* The next row whose key is the view's property: the record of its value. */
unsigned MsiViewFetch(int handle, int *record)
{
    struct object *view = get(handle, VIEW);
    char line[4096];
    int number = 0, found = 0;
    FILE *file;
    *record = 0;
    if (view == 0)
        return ERROR_INVALID_HANDLE;
    if (!view->pending)
        return ERROR_NO_MORE_ITEMS;
    view->pending = 0;
    file = fopen(objects[view->database].path, "r");
    if (file == 0)
        return ERROR_OPEN_FAILED;
    while (!found && fgets(line, sizeof line, file) != 0)
    {
        char *tab = strchr(line, '\t');
        if (++number <= 3 || tab == 0)
            continue;
        *tab = 0;
        line[strcspn(line, "\r")] = 0;
        tab[1 + strcspn(tab + 1, "\r\n")] = 0;
        if (strcmp(line, view->key) == 0)
        {
            int h = new_object(RECORD);
            if (h != 0)
            {
                objects[h].fields = 1;
                objects[h].values[1] = strdup(tab + 1);
                *record = h;
                found = 1;
            }
        }
    }
    fclose(file);
    return found ? ERROR_SUCCESS : ERROR_NO_MORE_ITEMS;
}

unsigned MsiViewClose(int handle)
{
    return get(handle, VIEW) != 0 ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
}

/* The selected column: Value, a string. */
unsigned MsiViewGetColumnInfo(int handle, unsigned info, int *record)
{
    int h;
    *record = 0;
    if (get(handle, VIEW) == 0)
        return ERROR_INVALID_HANDLE;
    h = new_object(RECORD);
    if (h == 0)
        return ERROR_OPEN_FAILED;
    objects[h].fields = 1;
    objects[h].values[1] = strdup(info == 0 ? "Value" : "s0");
    *record = h;
    return ERROR_SUCCESS;
}

int MsiCreateRecord(unsigned fields)
{
    int h = new_object(RECORD);
    if (h != 0)
        objects[h].fields = fields < 3 ? fields : 3;
    return h;
}

unsigned MsiRecordGetFieldCount(int handle)
{
    struct object *record = get(handle, RECORD);
    return record != 0 ? record->fields : (unsigned)-1;
}

int MsiRecordIsNull(int handle, unsigned field)
{
    struct object *record = get(handle, RECORD);
    return record == 0 || field > record->fields || record->values[field] == 0 || record->values[field][0] == 0;
}

int MsiRecordGetInteger(int handle, unsigned field)
{
    struct object *record = get(handle, RECORD);
    if (record == 0 || field > record->fields || record->values[field] == 0)
        return (int)0x80000000; /* MSI_NULL_INTEGER */
    return atoi(record->values[field]);
}

unsigned MsiRecordGetStringW(int handle, unsigned field, WCHAR *buffer, unsigned *size)
{
    struct object *record = get(handle, RECORD);
    const char *value;
    unsigned length;
    if (record == 0)
        return ERROR_INVALID_HANDLE;
    value = field <= record->fields && record->values[field] != 0 ? record->values[field] : "";
    length = widen(value, 0, 0);
    if (buffer == 0 || *size <= length)
    {
        if (buffer != 0 && *size > 0)
            buffer[0] = 0;
        *size = length;
        return buffer == 0 ? ERROR_SUCCESS : ERROR_MORE_DATA;
    }
    widen(value, buffer, *size);
    *size = length;
    return ERROR_SUCCESS;
}

unsigned MsiRecordSetStringW(int handle, unsigned field, const WCHAR *value)
{
    struct object *record = get(handle, RECORD);
    char text[4096];
    if (record == 0 || field > 3)
        return ERROR_INVALID_HANDLE;
    narrow(value, text, sizeof text);
    free(record->values[field]);
    record->values[field] = strdup(text);
    if (field > record->fields)
        record->fields = field;
    return ERROR_SUCCESS;
}

int MsiGetLastErrorRecord(void)
{
    return 0;
}

unsigned MsiCloseHandle(int handle)
{
    if (handle <= 0 || handle >= 256)
        return ERROR_SUCCESS;
    for (int i = 0; i < 4; i++)
        free(objects[handle].values[i]);
    memset(&objects[handle], 0, sizeof objects[handle]);
    return ERROR_SUCCESS;
}
