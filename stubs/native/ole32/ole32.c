/*
 * Stand-in for ole32.dll's CoCreateInstance, which Mono calls when the code creates a COM class
 * found with Type.GetTypeFromCLSID (192: F200Eeprom, PlatformLog, the module network server).
 * No COM server is installed here. Mono aborts the process when CoCreateInstance fails, so the
 * stand-in creates an object that answers IUnknown alone: casting it to the server's interface
 * fails with InvalidCastException (or gives null with "as"), which the callers catch.
 * The legacy OTDR file converter (217's LoadWithComFileConverter) is not installed either: its
 * object answers its interface, and every call refuses with REGDB_E_CLASSNOTREG, the COMException
 * a machine without the converter gives, so the caller goes on to its next file format.
 * The shell link object (CLSID_ShellLink) is the OS's own and is served: its IShellLinkW and
 * IPersistFile, up to the members the shell (035) and the launcher (062) call. A shortcut file is
 * read in a plain text form: the target on its first line, the arguments on its second.

 * Class objects that the process registers with CoRegisterClassObject (024's activation context
 * registers the managed classes its manifest lists, e.g. the 8100G3 instrument stand-in) are
 * served first, as COM does: CoCreateInstance asks the class object's IClassFactory.
 */
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_NOTIMPL ((int32_t)0x80004001)
#define STG_E_FILENOTFOUND ((int32_t)0x80030002)
#define REGDB_E_CLASSNOTREG ((int32_t)0x80040154)

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

typedef struct object object;
typedef struct {
	int32_t (*QueryInterface)(object *, const GUID *, void **);
	uint32_t (*AddRef)(object *);
	uint32_t (*Release)(object *);
} unknown_vtbl;
struct object { const unknown_vtbl *vtbl; uint32_t references; };

static uint32_t AddRef(object *o)
{
	return __sync_add_and_fetch(&o->references, 1);
}

static uint32_t Release(object *o)
{
	uint32_t references = __sync_sub_and_fetch(&o->references, 1);
	if (references == 0)
		free(o);
	return references;
}

static int32_t QueryInterface(object *o, const GUID *iid, void **result)
{
	if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) == 0) {
		AddRef(o);
		*result = o;
		return 0;
	}
	*result = NULL;
	return E_NOINTERFACE;
}

static const unknown_vtbl vtbl = { QueryInterface, AddRef, Release };

static const GUID CLSID_ShellLink = { 0x00021401, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IShellLinkW = { 0x000214F9, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IPersistFile = { 0x0000010B, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

typedef uint16_t WCHAR;
typedef struct link link;
typedef int32_t (*method)(void);
/* IShellLinkW (GetPath ... GetArguments) and IPersistFile (GetClassID, IsDirty, Load) after IUnknown. */
typedef struct { void *unknown[3]; method methods[8]; } link_vtbl;
typedef struct { void *unknown[3]; method methods[3]; } persist_vtbl;
struct link {
	const link_vtbl *vtbl;
	const persist_vtbl *persist;
	uint32_t references;
	WCHAR path[1024], arguments[1024];
};

static link *from_persist(void *p)
{
	return (link *)((char *)p - offsetof(link, persist));
}

static int32_t link_QueryInterface(link *l, const GUID *iid, void **result)
{
	if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) == 0 || memcmp(iid, &IID_IShellLinkW, sizeof(GUID)) == 0)
		*result = l;
	else if (memcmp(iid, &IID_IPersistFile, sizeof(GUID)) == 0)
		*result = &l->persist;
	else {
		*result = NULL;
		return E_NOINTERFACE;
	}
	__sync_add_and_fetch(&l->references, 1);
	return 0;
}

static uint32_t link_AddRef(link *l)
{
	return __sync_add_and_fetch(&l->references, 1);
}

static uint32_t link_Release(link *l)
{
	uint32_t references = __sync_sub_and_fetch(&l->references, 1);
	if (references == 0)
		free(l);
	return references;
}

static int32_t persist_QueryInterface(void *p, const GUID *iid, void **result) { return link_QueryInterface(from_persist(p), iid, result); }
static uint32_t persist_AddRef(void *p) { return link_AddRef(from_persist(p)); }
static uint32_t persist_Release(void *p) { return link_Release(from_persist(p)); }

static int32_t not_implemented(void)
{
	return E_NOTIMPL;
}

static void copy(WCHAR *to, int size, const WCHAR *from)
{
	int i;
	for (i = 0; i < size - 1 && from[i] != 0; i++)
		to[i] = from[i];
	if (size > 0)
		to[i] = 0;
}

static int32_t link_GetPath(link *l, WCHAR *file, int size, void *find_data, uint32_t flags)
{
	copy(file, size, l->path);
	return l->path[0] != 0 ? 0 : 1; /* S_FALSE: no target */
}

static int32_t link_GetArguments(link *l, WCHAR *arguments, int size)
{
	copy(arguments, size, l->arguments);
	return 0;
}

/* Reads the next line of the text form into a wide string. */
static void read_line(FILE *f, WCHAR *to)
{
	char text[1024];
	size_t i, n = 0;
	if (fgets(text, sizeof text, f) != NULL)
		for (n = strlen(text); n > 0 && (text[n - 1] == '\n' || text[n - 1] == '\r'); n--)
			;
	for (i = 0; i < n; i++)
		to[i] = (unsigned char)text[i];
	to[n] = 0;
}

static int32_t persist_Load(void *p, const WCHAR *name, uint32_t mode)
{
	link *l = from_persist(p);
	char narrow[4096];
	size_t i;
	FILE *f;
	for (i = 0; i < sizeof narrow - 1 && name[i] != 0; i++)
		narrow[i] = name[i] == '\\' ? '/' : (char)name[i];
	narrow[i] = 0;
	if ((f = fopen(narrow, "r")) == NULL)
		return STG_E_FILENOTFOUND;
	read_line(f, l->path);
	read_line(f, l->arguments);
	fclose(f);
	return 0;
}

static const link_vtbl shell_link_vtbl = {
	{ link_QueryInterface, link_AddRef, link_Release },
	{ (method)link_GetPath, not_implemented, not_implemented, not_implemented, not_implemented, not_implemented, not_implemented, (method)link_GetArguments }
};
static const persist_vtbl persist_file_vtbl = {
	{ persist_QueryInterface, persist_AddRef, persist_Release },
	{ not_implemented, not_implemented, (method)persist_Load }
};

static const GUID CLSID_OtdrFileConverter = { 0x98238C36, 0x3375, 0x4CE6, { 0x80, 0x0D, 0x3C, 0x6A, 0x00, 0x9C, 0x50, 0xAD } };
static const GUID IID_IOtdrFileConverter = { 0xF219C496, 0x0F78, 0x4842, { 0xA8, 0x62, 0x9D, 0xB4, 0xC5, 0xC6, 0xC4, 0x5B } };

static int32_t converter_QueryInterface(object *o, const GUID *iid, void **result)
{
	if (memcmp(iid, &IID_IOtdrFileConverter, sizeof(GUID)) == 0) {
		AddRef(o);
		*result = o;
		return 0;
	}
	return QueryInterface(o, iid, result);
}

static int32_t not_registered(void)
{
	return REGDB_E_CLASSNOTREG;
}

/* IOtdrFileConverter is dual: IDispatch's four slots, then LoadFromFile, SaveToFile, Format and
   BellcoreContextSaveOnly. */
typedef struct { void *unknown[3]; method methods[8]; } converter_vtbl;
static const converter_vtbl file_converter_vtbl = {
	{ converter_QueryInterface, AddRef, Release },
	{ not_registered, not_registered, not_registered, not_registered, not_registered, not_registered, not_registered, not_registered }
};

static const GUID IID_IClassFactory = { 1, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

/* IClassFactory: IUnknown's three slots, then CreateInstance and LockServer. */
typedef struct factory factory;
typedef struct { void *unknown[3]; int32_t (*CreateInstance)(factory *, void *, const GUID *, void **); } factory_vtbl;
struct factory { const factory_vtbl *vtbl; };
static struct { GUID clsid; factory *factory; } classes[64];

int32_t CoRegisterClassObject(const GUID *clsid, object *unknown, uint32_t context, uint32_t flags, uint32_t *cookie)
{
	factory *f;
	int32_t hr;
	uint32_t i;
	for (i = 0; i < 64 && classes[i].factory != NULL; i++)
		;
	if (i == 64)
		return E_NOTIMPL;
	if ((hr = unknown->vtbl->QueryInterface(unknown, &IID_IClassFactory, (void **)&f)) != 0)
		return hr;
	classes[i].clsid = *clsid;
	classes[i].factory = f;
	*cookie = i + 1;
	return 0;
}

int32_t CoRevokeClassObject(uint32_t cookie)
{
	factory *f;
	if (cookie == 0 || cookie > 64 || (f = classes[cookie - 1].factory) == NULL)
		return E_NOTIMPL;
	classes[cookie - 1].factory = NULL;
	((uint32_t (*)(factory *))f->vtbl->unknown[2])(f);
	return 0;
}

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **result)
{
	object *o;
	int i;
	for (i = 0; i < 64; i++)
		if (classes[i].factory != NULL && memcmp(clsid, &classes[i].clsid, sizeof(GUID)) == 0)
			return classes[i].factory->vtbl->CreateInstance(classes[i].factory, outer, iid, result);
	if (memcmp(clsid, &CLSID_OtdrFileConverter, sizeof(GUID)) == 0) {
		o = malloc(sizeof *o);
		o->vtbl = (const unknown_vtbl *)&file_converter_vtbl;
		o->references = 1;
		*result = o;
		return 0;
	}
	if (memcmp(clsid, &CLSID_ShellLink, sizeof(GUID)) == 0) {
		link *l = calloc(1, sizeof *l);
		l->vtbl = &shell_link_vtbl;
		l->persist = &persist_file_vtbl;
		l->references = 1;
		*result = l;
		return 0;
	}
	o = malloc(sizeof *o);
	o->vtbl = &vtbl;
	o->references = 1;
	*result = o;
	return 0;
}
