/*
 * Stand-in for DrataraRud3.dll, the library for RUD-3 (USB-HID) desk card readers. Written from
 * the SDK's calls only (rud.cs, UsbReader.cs). There is no USB here: the attached readers are the
 * text file named by the environment variable DRATARARUD3_STATE, read on every call, one reader a
 * line: "device=<serial>;<description>;<port>;<card held to it, or nothing>", e.g.
 * "device=RUD3000000012345;RUD-3 reader;USB-HID;00000012AB"; the line "version=<text>" is the
 * library's version. An open reader answers the frames the SDK writes (Epso.cs: STX, two hex digits
 * of address, a command letter, ETX); to "R" it answers "R" and the card held. Closing it frees the
 * handle, so reads after that fail.
 * Built by stubs/NativeStandIns.targets as libDrataraRud3.so, the name Mono resolves
 * "DrataraRud3.dll" to.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { RUD3_OK = 0, RUD3_ERROR = 1, RUD3_DEVICE_NOT_FOUND = 2, RUD3_INVALID_BUFFER_SIZE = 5, RUD3_DEVICE_CANNOT_CLOSE = 10, RUD3_READ_ERROR = 12 };

#define FIELD 128

struct device { char serial[FIELD], description[FIELD], port[FIELD], card[FIELD]; };

/* Reads device number index (counting from 0) of the state into d; returns the number of devices seen. */
static unsigned int read_devices(unsigned int index, struct device *d)
{
    char line[4 * FIELD];
    const char *path = getenv("DRATARARUD3_STATE");
    unsigned int count = 0;
    FILE *f;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return 0;
    while (fgets(line, sizeof line, f)) {
        char *fields[4] = { "", "", "", "" }, *p;
        int n = 0;
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, "device=", 7) != 0)
            continue;
        for (p = strtok(line + 7, ";"); p && n < 4; p = strtok(NULL, ";"))
            fields[n++] = p;
        if (count++ == index && d) {
            snprintf(d->serial, FIELD, "%s", fields[0]);
            snprintf(d->description, FIELD, "%s", fields[1]);
            snprintf(d->port, FIELD, "%s", fields[2]);
            snprintf(d->card, FIELD, "%s", fields[3]);
        }
    }
    fclose(f);
    return count;
}

static int find_device(const char *serial, struct device *d)
{
    unsigned int i, count = read_devices(0, NULL);
    for (i = 0; i < count; i++)
        if (read_devices(i, d) && strcmp(d->serial, serial) == 0)
            return (int)i;
    return -1;
}

/* Writes the state's "version=" text into Version (Length characters with the terminating zero). */
unsigned int rud3LibVer(char *Version, int Length)
{
    char line[4 * FIELD];
    const char *path = getenv("DRATARARUD3_STATE");
    unsigned int result = RUD3_ERROR;
    FILE *f;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return RUD3_ERROR;
    while (result == RUD3_ERROR && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, "version=", 8) != 0)
            continue;
        result = strlen(line + 8) < (size_t)Length ? RUD3_OK : RUD3_INVALID_BUFFER_SIZE;
        if (result == RUD3_OK)
            strcpy(Version, line + 8);
    }
    fclose(f);
    return result;
}

unsigned int rud3GetDeviceCount(unsigned int *DeviceCount, unsigned short DeviceType)
{
    *DeviceCount = read_devices(0, NULL);
    return RUD3_OK;
}

unsigned int rud3GetSerialNumber(unsigned int DeviceCount, unsigned short DeviceType, char *SerialNumber)
{
    struct device d;
    if (DeviceCount >= read_devices(DeviceCount, &d))
        return RUD3_DEVICE_NOT_FOUND;
    strcpy(SerialNumber, d.serial);
    return RUD3_OK;
}

unsigned int rud3GetDescriptionBySerialNumber(const char *SerialNumber, char *Description)
{
    struct device d;
    if (find_device(SerialNumber, &d) < 0)
        return RUD3_DEVICE_NOT_FOUND;
    strcpy(Description, d.description);
    return RUD3_OK;
}

unsigned int rud3GetPort(const char *SerialNumber, char *Port)
{
    struct device d;
    if (find_device(SerialNumber, &d) < 0)
        return RUD3_DEVICE_NOT_FOUND;
    strcpy(Port, d.port);
    return RUD3_OK;
}

/* An open reader: its serial number and the command last written to it. */
struct handle { char serial[FIELD]; char command; int address; };

unsigned int rud3Open(struct handle **RudHandle, const char *SerialNumber)
{
    struct device d;
    if (find_device(SerialNumber, &d) < 0)
        return RUD3_DEVICE_NOT_FOUND;
    *RudHandle = calloc(1, sizeof **RudHandle);
    snprintf((*RudHandle)->serial, FIELD, "%s", SerialNumber);
    return RUD3_OK;
}

unsigned int rud3Close(struct handle **RudHandle)
{
    if (*RudHandle == NULL)
        return RUD3_DEVICE_CANNOT_CLOSE;
    free(*RudHandle);
    *RudHandle = NULL;
    return RUD3_OK;
}

unsigned int rud3Write(struct handle **RudHandle, const char *Buff, unsigned int BuffLength, unsigned int *NumberOfByteWriten, unsigned int TimeOut)
{
    *NumberOfByteWriten = 0;
    if (*RudHandle == NULL)
        return RUD3_ERROR;
    if (BuffLength < 5 || Buff[0] != '\x02' || Buff[BuffLength - 1] != '\x03' || sscanf(Buff + 1, "%2x", &(*RudHandle)->address) != 1)
        return RUD3_ERROR;
    (*RudHandle)->command = Buff[3];
    *NumberOfByteWriten = BuffLength;
    return RUD3_OK;
}

unsigned int rud3Read(struct handle **RudHandle, char *Buff, unsigned int BuffLength, unsigned int *NumberOfByteReaden, unsigned int TimeOut)
{
    struct device d;
    char answer[FIELD + 8];
    *NumberOfByteReaden = 0;
    if (*RudHandle == NULL || (*RudHandle)->command != 'R' || find_device((*RudHandle)->serial, &d) < 0)
        return RUD3_READ_ERROR;
    snprintf(answer, sizeof answer, "\x02%02X%c%s\x03", (*RudHandle)->address, 'R', d.card);
    if (strlen(answer) >= BuffLength)
        return RUD3_INVALID_BUFFER_SIZE;
    strcpy(Buff, answer);
    *NumberOfByteReaden = (unsigned int)strlen(answer);
    (*RudHandle)->command = 0;
    return RUD3_OK;
}
