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
 *
 * Managed in-process servers of registration-free COM come next: the assembly manifests named by
 * OLE32_MANIFESTS (paths separated by ':', e.g. the CD/PMD module stand-in's
 * stubs/Module5700Server) list each server assembly (<file name="...">) and its classes
 * (<clrClass clsid="{...}" name="Namespace.Class">). CoCreateInstance and CoGetClassObject create
 * such a class in the running runtime, as the runtime's own class factory does on Windows.
 */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define E_NOINTERFACE ((int32_t)0x80004002)
#define E_NOTIMPL ((int32_t)0x80004001)
#define STG_E_FILENOTFOUND ((int32_t)0x80030002)
#define REGDB_E_CLASSNOTREG ((int32_t)0x80040154)
#define E_FAIL ((int32_t)0x80004005)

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

/* A class of a managed server: its assembly's path and its full name. */
typedef struct { char assembly[1024]; char name[256]; } clr_class;

static int parse_guid(const char *text, GUID *guid)
{
	unsigned int d[11];
	int i;
	if (sscanf(text, "{%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x}", &d[0], &d[1], &d[2], &d[3], &d[4], &d[5], &d[6],
			&d[7], &d[8], &d[9], &d[10]) != 11)
		return 0;
	guid->data1 = d[0];
	guid->data2 = (uint16_t)d[1];
	guid->data3 = (uint16_t)d[2];
	for (i = 0; i < 8; i++)
		guid->data4[i] = (uint8_t)d[3 + i];
	return 1;
}

/* Copies the value of attribute name="..." found from text on, up to end. */
static int attribute(const char *text, const char *end, const char *name, char *value, size_t size)
{
	const char *start = strstr(text, name), *stop;
	if (start == NULL || start >= end || (start = strchr(start, '"')) == NULL || (stop = strchr(++start, '"')) == NULL ||
			stop > end || (size_t)(stop - start) >= size)
		return 0;
	memcpy(value, start, stop - start);
	value[stop - start] = 0;
	return 1;
}

/* Looks for the class in the manifests of OLE32_MANIFESTS. */
static int find_clr_class(const GUID *clsid, clr_class *found)
{
	const char *list = getenv("OLE32_MANIFESTS");
	char path[1024], file[256], text[65536], clsid_text[64];
	while (list != NULL && *list != 0) {
		const char *separator = strchr(list, ':');
		size_t length = separator == NULL ? strlen(list) : (size_t)(separator - list);
		FILE *f;
		size_t read;
		char *current;
		if (length > 0 && length < sizeof path) {
			memcpy(path, list, length);
			path[length] = 0;
			if ((f = fopen(path, "r")) != NULL) {
				read = fread(text, 1, sizeof text - 1, f);
				fclose(f);
				text[read] = 0;
				file[0] = 0;
				for (current = text; (current = strchr(current, '<')) != NULL; current++) {
					char *end = strchr(current, '>');
					GUID guid;
					if (end == NULL)
						break;
					if (strncmp(current, "<file ", 6) == 0)
						attribute(current, end, " name=", file, sizeof file);
					else if (strncmp(current, "<clrClass ", 10) == 0 && file[0] != 0 &&
							attribute(current, end, " clsid=", clsid_text, sizeof clsid_text) &&
							parse_guid(clsid_text, &guid) && memcmp(&guid, clsid, sizeof(GUID)) == 0 &&
							attribute(current, end, " name=", found->name, sizeof found->name)) {
						char *slash = strrchr(path, '/');
						size_t directory = slash == NULL ? 0 : (size_t)(slash - path + 1);
						if (directory + strlen(file) >= sizeof found->assembly)
							return 0;
						memcpy(found->assembly, path, directory);
						strcpy(found->assembly + directory, file);
						return 1;
					}
				}
			}
		}
		list = separator == NULL ? NULL : separator + 1;
	}
	return 0;
}

/* Creates the managed class in the runtime of this process (Mono's embedding interface) and asks its COM callable
   wrapper (Marshal.GetIUnknownForObject) for the interface. */
static int32_t create_clr_class(const clr_class *clr, const GUID *iid, void **result)
{
	void *(*domain_get)(void) = (void *(*)(void))dlsym(RTLD_DEFAULT, "mono_domain_get");
	void *(*assembly_open)(void *, const char *) = (void *(*)(void *, const char *))dlsym(RTLD_DEFAULT, "mono_domain_assembly_open");
	void *(*get_image)(void *) = (void *(*)(void *))dlsym(RTLD_DEFAULT, "mono_assembly_get_image");
	void *(*get_corlib)(void) = (void *(*)(void))dlsym(RTLD_DEFAULT, "mono_get_corlib");
	void *(*class_from_name)(void *, const char *, const char *) = (void *(*)(void *, const char *, const char *))dlsym(RTLD_DEFAULT, "mono_class_from_name");
	void *(*object_new)(void *, void *) = (void *(*)(void *, void *))dlsym(RTLD_DEFAULT, "mono_object_new");
	void *(*method_from_name)(void *, const char *, int) = (void *(*)(void *, const char *, int))dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
	void *(*invoke)(void *, void *, void **, void **) = (void *(*)(void *, void *, void **, void **))dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
	void *(*unbox)(void *) = (void *(*)(void *))dlsym(RTLD_DEFAULT, "mono_object_unbox");
	char name_space[256];
	const char *dot = strrchr(clr->name, '.');
	void *domain, *assembly, *klass, *instance, *marshal, *method, *exception = NULL, *boxed, *arguments[1];
	object *unknown;
	int32_t hr;
	*result = NULL;
	if (domain_get == NULL || assembly_open == NULL || get_image == NULL || get_corlib == NULL || class_from_name == NULL ||
			object_new == NULL || method_from_name == NULL || invoke == NULL || unbox == NULL ||
			dot == NULL || (size_t)(dot - clr->name) >= sizeof name_space)
		return REGDB_E_CLASSNOTREG;
	memcpy(name_space, clr->name, dot - clr->name);
	name_space[dot - clr->name] = 0;
	if ((domain = domain_get()) == NULL || (assembly = assembly_open(domain, clr->assembly)) == NULL ||
			(klass = class_from_name(get_image(assembly), name_space, dot + 1)) == NULL ||
			(marshal = class_from_name(get_corlib(), "System.Runtime.InteropServices", "Marshal")) == NULL)
		return REGDB_E_CLASSNOTREG;
	instance = object_new(domain, klass);
	if ((method = method_from_name(klass, ".ctor", 0)) == NULL)
		return REGDB_E_CLASSNOTREG;
	invoke(method, instance, NULL, &exception);
	if (exception != NULL)
		return E_FAIL;
	if ((method = method_from_name(marshal, "GetIUnknownForObject", 1)) == NULL)
		return REGDB_E_CLASSNOTREG;
	arguments[0] = instance;
	boxed = invoke(method, NULL, arguments, &exception);
	if (exception != NULL || boxed == NULL)
		return REGDB_E_CLASSNOTREG;
	unknown = *(object **)unbox(boxed);
	hr = unknown->vtbl->QueryInterface(unknown, iid, result);
	unknown->vtbl->Release(unknown);
	return hr;
}

/* The class object of a managed server's class: an IClassFactory creating the class. */
typedef struct { const factory_vtbl *vtbl; uint32_t references; clr_class clr; } clr_factory;

static int32_t clr_factory_QueryInterface(clr_factory *f, const GUID *iid, void **result)
{
	if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) == 0 || memcmp(iid, &IID_IClassFactory, sizeof(GUID)) == 0) {
		__sync_add_and_fetch(&f->references, 1);
		*result = f;
		return 0;
	}
	*result = NULL;
	return E_NOINTERFACE;
}

static uint32_t clr_factory_AddRef(clr_factory *f)
{
	return __sync_add_and_fetch(&f->references, 1);
}

static uint32_t clr_factory_Release(clr_factory *f)
{
	uint32_t references = __sync_sub_and_fetch(&f->references, 1);
	if (references == 0)
		free(f);
	return references;
}

static int32_t clr_factory_CreateInstance(factory *f, void *outer, const GUID *iid, void **result)
{
	return create_clr_class(&((clr_factory *)f)->clr, iid, result);
}

static int32_t clr_factory_LockServer(factory *f, int32_t lock)
{
	return 0;
}

typedef struct { void *unknown[3]; int32_t (*CreateInstance)(factory *, void *, const GUID *, void **); int32_t (*LockServer)(factory *, int32_t); } clr_factory_vtbl;
static const clr_factory_vtbl clr_factory_methods = {
	{ (void *)clr_factory_QueryInterface, (void *)clr_factory_AddRef, (void *)clr_factory_Release },
	clr_factory_CreateInstance, clr_factory_LockServer
};

int32_t CoGetClassObject(const GUID *clsid, uint32_t context, void *server_info, const GUID *iid, void **result)
{
	clr_factory *f;
	int i;
	*result = NULL;
	for (i = 0; i < 64; i++)
		if (classes[i].factory != NULL && memcmp(clsid, &classes[i].clsid, sizeof(GUID)) == 0)
			return ((int32_t (*)(factory *, const GUID *, void **))classes[i].factory->vtbl->unknown[0])(classes[i].factory, iid, result);
	if ((f = calloc(1, sizeof *f)) == NULL)
		return E_NOINTERFACE;
	if (!find_clr_class(clsid, &f->clr)) {
		free(f);
		return REGDB_E_CLASSNOTREG;
	}
	f->vtbl = (const factory_vtbl *)&clr_factory_methods;
	f->references = 1;
	i = clr_factory_QueryInterface(f, iid, result);
	clr_factory_Release(f);
	return i;
}

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **result)
{
	object *o;
	clr_class clr;
	int i;
	for (i = 0; i < 64; i++)
		if (classes[i].factory != NULL && memcmp(clsid, &classes[i].clsid, sizeof(GUID)) == 0)
			return classes[i].factory->vtbl->CreateInstance(classes[i].factory, outer, iid, result);
	if (find_clr_class(clsid, &clr))
		return create_clr_class(&clr, iid, result);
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
