/*
 * Stand-in for ole32.dll's CoCreateInstance, which Mono calls when the code creates a COM class
 * found with Type.GetTypeFromCLSID (192: F200Eeprom, PlatformLog, the module network server).
 * No COM server is installed here. Mono aborts the process when CoCreateInstance fails, so the
 * stand-in creates an object that answers IUnknown alone: casting it to the server's interface
 * fails with InvalidCastException (or gives null with "as"), which the callers catch.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define E_NOINTERFACE ((int32_t)0x80004002)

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

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **result)
{
	object *o = malloc(sizeof *o);
	o->vtbl = &vtbl;
	o->references = 1;
	*result = o;
	return 0;
}
