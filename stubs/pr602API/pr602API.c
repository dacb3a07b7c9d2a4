/*
 * Stand-in for pr602API.dll, the library that drives PR602LCD readers on an RS-485 bus (through a
 * UT-2 converter on a COM port) or behind UT-4DR/UDP adapters. Written from the SDK's calls only
 * (PR602LCDProxy.cs). There is no bus here: the bus is the text file named by the environment
 * variable PR602API_STATE, read again each time a channel is created, one item a line:
 *   port=3                 the COM port number the converter is on (a serial channel opens there)
 *   adapter=127.0.0.5:3001 a UT-4DR or UDP adapter at that address
 *   reader=1               a PR602LCD reader at bus address 1
 *   card=1:00000012AB      a card held to reader 1 (read once, then the field is empty)
 *   event=1:<event line>   an event stored in reader 1, as RACS4Subsystem parses event files
 * Configuration, users and each reader's clock live in memory while the library is loaded.
 * Built by stubs/NativeStandIns.targets as libpr602API.so, the name Mono resolves
 * "pr602API.dll" to.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_READERS 256
#define MAX_EVENTS 1024
#define LINE 1024

enum { OK = 0, ERR_NO_CHANNEL = 1, ERR_PORT = 2, ERR_NOT_OPEN = 3, ERR_NO_ANSWER = 4, ERR_CHANNEL_EXISTS = 6 };

static int created, opened, channel_port, progress;
static char channel_address[LINE];
static int reader_on_bus[MAX_READERS];
static double clock_offset[MAX_READERS]; /* days between a reader's clock and this computer's */
static char *card[MAX_READERS];
static char *event_line[MAX_EVENTS];
static int event_reader[MAX_EVENTS];
static int events;
static char *config;

static void reset_bus(void)
{
    int i;
    memset(reader_on_bus, 0, sizeof reader_on_bus);
    for (i = 0; i < MAX_READERS; i++) { free(card[i]); card[i] = NULL; }
    for (i = 0; i < events; i++) free(event_line[i]);
    events = 0;
    channel_port = -1;
    channel_address[0] = 0;
}

static void load_bus(const char *address)
{
    char line[LINE];
    const char *path = getenv("PR602API_STATE");
    FILE *f;
    reset_bus();
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return;
    while (fgets(line, sizeof line, f)) {
        int id;
        char *value = strchr(line, '=');
        line[strcspn(line, "\r\n")] = 0;
        if (value == NULL)
            continue;
        *value++ = 0;
        if (strcmp(line, "port") == 0)
            channel_port = atoi(value);
        else if (strcmp(line, "adapter") == 0 && address != NULL && strcmp(value, address) == 0)
            strcpy(channel_address, value);
        else if (strcmp(line, "reader") == 0 && (id = atoi(value)) >= 0 && id < MAX_READERS)
            reader_on_bus[id] = 1;
        else if (strcmp(line, "card") == 0 && (id = atoi(value)) >= 0 && id < MAX_READERS && strchr(value, ':'))
            card[id] = strdup(strchr(value, ':') + 1);
        else if (strcmp(line, "event") == 0 && events < MAX_EVENTS && strchr(value, ':')) {
            event_reader[events] = atoi(value);
            event_line[events++] = strdup(strchr(value, ':') + 1);
        }
    }
    fclose(f);
}

static double now_oadate(void)
{
    time_t now = time(NULL);
    struct tm local;
    localtime_r(&now, &local);
    return 25569.0 + (double)(now + local.tm_gmtoff) / 86400.0;
}

static int answers(int reader)
{
    return opened && reader >= 0 && reader < MAX_READERS && reader_on_bus[reader];
}

/* Type 1 is a serial converter on COM port PortNum; 2 and 10 are adapters whose ParamStr starts "ip:port". */
int pr602CreateChannel(int aChannelType, int PortNum, const char *ParamStr, int aExtraDelay)
{
    char address[LINE];
    if (created)
        return ERR_CHANNEL_EXISTS;
    if (aChannelType == 1) {
        load_bus(NULL);
        if (PortNum != channel_port)
            return ERR_PORT;
    } else {
        const char *second = strchr(ParamStr, ':');
        size_t length = second ? strcspn(second + 1, ":") + (size_t)(second + 1 - ParamStr) : strlen(ParamStr);
        snprintf(address, sizeof address, "%.*s", (int)length, ParamStr);
        load_bus(address);
        if (channel_address[0] == 0)
            return ERR_PORT;
    }
    created = 1;
    return OK;
}

int pr602OpenChannel(void)
{
    if (!created)
        return ERR_NO_CHANNEL;
    opened = 1;
    return OK;
}

int pr602DestroyChannel(void)
{
    if (!created)
        return ERR_NO_CHANNEL;
    created = opened = 0;
    return OK;
}

int pr602FreeConfig(void)
{
    free(config);
    config = NULL;
    return OK;
}

int pr602FindController(int ReaderID, int *Found)
{
    *Found = 0;
    if (!opened)
        return ERR_NOT_OPEN;
    *Found = answers(ReaderID);
    return OK;
}

int pr602CreateConfig(const char *textcfg)
{
    free(config);
    config = strdup(textcfg);
    return OK;
}

/* Adds definition lines to the configuration being prepared. */
int pr602UpdateConfigDefinition(const char *textcfg)
{
    size_t length = config ? strlen(config) : 0;
    char *joined = malloc(length + strlen(textcfg) + 3);
    sprintf(joined, "%s%s%s", config ? config : "", length ? "\r\n" : "", textcfg);
    free(config);
    config = joined;
    return OK;
}

int pr602SendConfig(int ReaderID, void (*progCalback)(int))
{
    int step;
    if (!opened)
        return ERR_NOT_OPEN;
    if (config == NULL || (ReaderID != 0xFF && !answers(ReaderID)))
        return ERR_NO_ANSWER;
    for (step = 0; step <= 100; step += 25) {
        progress = step;
        if (progCalback)
            progCalback(step);
    }
    return OK;
}

int pr602GetProgress(void)
{
    return progress;
}

int pr602NumberOfEvents(int ReaderID, int *NumberOfEvents)
{
    int i;
    *NumberOfEvents = 0;
    if (!answers(ReaderID))
        return ERR_NO_ANSWER;
    for (i = 0; i < events; i++)
        if (event_reader[i] == ReaderID)
            (*NumberOfEvents)++;
    return OK;
}

/* Writes the reader's events to the file, one line each, and clears them from the reader. */
int pr602ReceiveRCPEvents(int ReaderID, const char *EventsFile, int *DownloadedEvents)
{
    int i, kept = 0;
    FILE *f;
    *DownloadedEvents = 0;
    if (!answers(ReaderID))
        return ERR_NO_ANSWER;
    if ((f = fopen(EventsFile, "w")) == NULL)
        return ERR_NO_ANSWER;
    for (i = 0; i < events; i++) {
        if (event_reader[i] == ReaderID) {
            fprintf(f, "%s\n", event_line[i]);
            free(event_line[i]);
            (*DownloadedEvents)++;
        } else {
            event_reader[kept] = event_reader[i];
            event_line[kept++] = event_line[i];
        }
    }
    events = kept;
    fclose(f);
    return OK;
}

/* Dates cross as OLE Automation dates (days since 1899-12-30), as the runtime marshals DateTime. */
int pr602SetRTCTime(double dt)
{
    int i;
    if (!opened)
        return ERR_NOT_OPEN;
    for (i = 0; i < MAX_READERS; i++)
        if (reader_on_bus[i])
            clock_offset[i] = dt - now_oadate();
    return OK;
}

int pr602GetRTCTime(int ReaderID, double *dt)
{
    if (!answers(ReaderID))
        return ERR_NO_ANSWER;
    *dt = now_oadate() + clock_offset[ReaderID];
    return OK;
}

int pr602UpdateUser(int ReaderID, const char *usertextcfg)
{
    if (!answers(ReaderID))
        return ERR_NO_ANSWER;
    return pr602UpdateConfigDefinition(usertextcfg);
}

/* The card held to the reader, or all F when the field is empty; the runtime frees the string. */
int pr602ReadCard(int ReaderID, char **CardCode)
{
    *CardCode = NULL;
    if (!answers(ReaderID))
        return ERR_NO_ANSWER;
    *CardCode = strdup(card[ReaderID] ? card[ReaderID] : "FFFFFFFFFF");
    free(card[ReaderID]);
    card[ReaderID] = NULL;
    return OK;
}
