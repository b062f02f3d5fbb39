/*
 * Stand-in for winmm.dll under Mono on Linux: the audio mixer calls of the system settings (129,
 * SSVolume). There is one mixer with one line per component type asked for; each line has one
 * control per control type asked for, whose ID is the pair (line, type), bounded 0-65535, and
 * whose value is kept in the file named by WINMM_MIXER_FILE (default /tmp/winmm-mixer.txt), one
 * "control-id value" line a control, so it holds across processes. A control never set reads 0.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_INVALPARAM 11
#define MIXER_GETLINEINFOF_COMPONENTTYPE 3
#define MIXER_GETLINECONTROLSF_ONEBYTYPE 2

#pragma pack(push, 1)
typedef struct {
    uint32_t cbStruct, dwDestination, dwSource, dwLineID, fdwLine;
    uintptr_t dwUser;
    uint32_t dwComponentType, cChannels, cConnections, cControls;
    uint16_t szShortName[16];
    uint16_t szName[64];
    uint32_t dwType, dwDeviceID;
    uint16_t wMid, wPid;
    uint32_t vDriverVersion;
    uint16_t szPname[32];
} MIXERLINEW;

typedef struct {
    uint32_t cbStruct, dwLineID, dwControl, cControls, cbmxctrl;
    void *pamxctrl;
} MIXERLINECONTROLSW;

typedef struct {
    uint32_t cbStruct, dwControlID, dwControlType, fdwControl, cMultipleItems;
    uint16_t szShortName[16];
    uint16_t szName[64];
    int32_t lMinimum, lMaximum;
    uint32_t dwBoundsReserved[4];
    uint32_t cSteps;
    uint32_t dwMetricsReserved[5];
} MIXERCONTROLW;

typedef struct {
    uint32_t cbStruct, dwControlID, cChannels;
    void *cMultipleItems;
    uint32_t cbDetails;
    void *paDetails;
} MIXERCONTROLDETAILS;
#pragma pack(pop)

static int mixer;

static const char *mixer_file(void)
{
    const char *file = getenv("WINMM_MIXER_FILE");
    return file != 0 && file[0] != 0 ? file : "/tmp/winmm-mixer.txt";
}

/* The control's ID: the line (its component type) in the low half, the control type's low half above. */
static uint32_t control_id(uint32_t line, uint32_t type)
{
    return (line & 0xFFFF) | (type << 16);
}

int mixerOpen(void **hmx, unsigned int id, void *callback, void *instance, uint32_t flags)
{
    if (id != 0)
        return MMSYSERR_BADDEVICEID;
    *hmx = &mixer;
    return MMSYSERR_NOERROR;
}

int mixerClose(void *hmx)
{
    return hmx == &mixer ? MMSYSERR_NOERROR : MMSYSERR_INVALHANDLE;
}

int mixerGetLineInfoW(void *hmx, MIXERLINEW *line, uint32_t flags)
{
    if (hmx != &mixer)
        return MMSYSERR_INVALHANDLE;
    if (line == 0 || (flags & 0xF) != MIXER_GETLINEINFOF_COMPONENTTYPE)
        return MMSYSERR_INVALPARAM;
    line->dwLineID = line->dwComponentType;
    line->cChannels = 1;
    line->cControls = 2;
    return MMSYSERR_NOERROR;
}

int mixerGetLineControlsW(void *hmx, MIXERLINECONTROLSW *controls, uint32_t flags)
{
    MIXERCONTROLW *control;
    if (hmx != &mixer)
        return MMSYSERR_INVALHANDLE;
    if (controls == 0 || controls->pamxctrl == 0 || (flags & 0xF) != MIXER_GETLINECONTROLSF_ONEBYTYPE
        || controls->cbmxctrl < sizeof(MIXERCONTROLW))
        return MMSYSERR_INVALPARAM;
    control = controls->pamxctrl;
    memset(control, 0, sizeof *control);
    control->cbStruct = sizeof *control;
    control->dwControlID = control_id(controls->dwLineID, controls->dwControl);
    control->dwControlType = controls->dwControl;
    control->lMaximum = 65535;
    control->cSteps = 65536;
    return MMSYSERR_NOERROR;
}

int mixerGetControlDetailsW(void *hmx, MIXERCONTROLDETAILS *details, uint32_t flags)
{
    FILE *f;
    unsigned int id;
    int value = 0, v;
    if (hmx != &mixer)
        return MMSYSERR_INVALHANDLE;
    if (details == 0 || details->paDetails == 0 || details->cbDetails < 4)
        return MMSYSERR_INVALPARAM;
    f = fopen(mixer_file(), "r");
    if (f != 0) {
        while (fscanf(f, "%u %d", &id, &v) == 2)
            if (id == details->dwControlID)
                value = v;
        fclose(f);
    }
    *(int32_t *)details->paDetails = value;
    return MMSYSERR_NOERROR;
}

/* Rewrites the file with the control's new value, keeping the others. */
int mixerSetControlDetails(void *hmx, MIXERCONTROLDETAILS *details, uint32_t flags)
{
    unsigned int ids[64], id;
    int values[64], v, n = 0, i;
    FILE *f;
    if (hmx != &mixer)
        return MMSYSERR_INVALHANDLE;
    if (details == 0 || details->paDetails == 0 || details->cbDetails < 4)
        return MMSYSERR_INVALPARAM;
    f = fopen(mixer_file(), "r");
    if (f != 0) {
        while (n < 63 && fscanf(f, "%u %d", &id, &v) == 2)
            if (id != details->dwControlID) {
                ids[n] = id;
                values[n++] = v;
            }
        fclose(f);
    }
    ids[n] = details->dwControlID;
    values[n++] = *(int32_t *)details->paDetails;
    f = fopen(mixer_file(), "w");
    if (f == 0)
        return MMSYSERR_INVALPARAM;
    for (i = 0; i < n; i++)
        fprintf(f, "%u %d\n", ids[i], values[i]);
    fclose(f);
    return MMSYSERR_NOERROR;
}
