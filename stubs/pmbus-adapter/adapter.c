/*
 * Stand-in for the USB-to-I2C adapter library "73-769-001_ail_HID_std.dll" and the PMBus converters
 * behind it (a device, which this machine does not have). Built by the program's build into a shared
 * library of that exact name beside the program, where Mono's DllImport finds it.
 *
 * The converters come from a device file, read at first use: the file named by the environment
 * variable PMBUS_DEVICE_FILE, else "pmbus-devices.txt" beside this library (read again when that
 * variable names another file). Each line gives, in hex,
 * a 7-bit address, a page ("-" for none), a command byte and the bytes that command answers with:
 *     20 - 99 0E 4C 47 41 38 30 44 2D 30 30 44 41 44 4A 4A
 * An address that the file lists answers; any other gets "address NACK". A write with data stores the
 * answer (on the selected page; page FF means every page, and a read there answers from the first
 * page); PAGE selects the page; CLEAR_FAULTS zeroes the STATUS_* answers;
 * RESTORE_DEFAULT_ALL, RESTORE_USER_ALL and RESTORE_FACTORY bring back the file's answers. A read of a command the file
 * does not give for that device gets "data NACK".
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { NO_ERROR = 0x00, ADDRESS_NACK = 0x01, DATA_NACK = 0x02 };
enum { PAGE = 0x00, CLEAR_FAULTS = 0x03, RESTORE_DEFAULT_ALL = 0x12, RESTORE_USER_ALL = 0x16, RESTORE_FACTORY = 0xF4,
       STATUS_FIRST = 0x78, STATUS_LAST = 0x80 };
enum { NO_PAGE = -1, ALL_PAGES = 0xFF, MAX_ANSWER = 64, MAX_ENTRIES = 4096 };

struct answer { int address; int page; int command; int length; uint8_t data[MAX_ANSWER]; };

static struct answer file_answers[MAX_ENTRIES], answers[MAX_ENTRIES];
static int file_count, count;
static char loaded_path[4096] = "";
static int selected_page[128];
static int last_command[128];
static uint16_t frequency = 100;

static void load(void)
{
    char path[4096];
    const char *env = getenv("PMBUS_DEVICE_FILE");
    if (env) {
        snprintf(path, sizeof path, "%s", env);
    } else {
        Dl_info info;
        dladdr((void *)load, &info);
        snprintf(path, sizeof path, "%s", info.dli_fname);
        char *slash = strrchr(path, '/');
        snprintf(slash ? slash + 1 : path, sizeof path - (slash ? (size_t)(slash + 1 - path) : 0), "pmbus-devices.txt");
    }
    if (strcmp(path, loaded_path) == 0) return;
    snprintf(loaded_path, sizeof loaded_path, "%s", path);
    file_count = 0;
    memset(selected_page, 0, sizeof selected_page);
    FILE *f = fopen(path, "r");
    char line[1024];
    while (f && fgets(line, sizeof line, f) && file_count < MAX_ENTRIES) {
        struct answer a = { 0 };
        char page[8];
        int used;
        if (line[0] == '#' || sscanf(line, "%x %7s %x%n", (unsigned *)&a.address, page, (unsigned *)&a.command, &used) != 3)
            continue;
        a.page = page[0] == '-' ? NO_PAGE : (int)strtol(page, NULL, 16);
        unsigned byte;
        int n;
        for (char *p = line + used; a.length < MAX_ANSWER && sscanf(p, "%x%n", &byte, &n) == 1; p += n)
            a.data[a.length++] = (uint8_t)byte;
        file_answers[file_count++] = a;
    }
    if (f) fclose(f);
    memcpy(answers, file_answers, sizeof answers);
    count = file_count;
}

static int present(int address)
{
    for (int i = 0; i < count; i++)
        if (answers[i].address == address) return 1;
    return 0;
}

static struct answer *find(int address, int page, int command)
{
    struct answer *any = NULL;
    for (int i = 0; i < count; i++) {
        struct answer *a = &answers[i];
        if (a->address != address || a->command != command) continue;
        if (a->page == page) return a;
        if (a->page == NO_PAGE || (page == ALL_PAGES && !any)) any = a;
    }
    return any;
}

static void restore(int address)
{
    int kept = 0;
    for (int i = 0; i < count; i++)
        if (answers[i].address != address) answers[kept++] = answers[i];
    for (int i = 0; i < file_count && kept < MAX_ENTRIES; i++)
        if (file_answers[i].address == address) answers[kept++] = file_answers[i];
    count = kept;
}

static int store(struct answer *a, const uint8_t *bytes, int length)
{
    a->length = length - 1 < MAX_ANSWER ? length - 1 : MAX_ANSWER;
    memset(a->data, 0, sizeof a->data);
    memcpy(a->data, bytes + 1, a->length);
    return 1;
}

static uint8_t store_on_page(int address, int page, int command, const uint8_t *bytes, int length)
{
    struct answer *a = find(address, page, command);
    if (!a || a->page != page) {
        if (count >= MAX_ENTRIES) return DATA_NACK;
        a = &answers[count++];
        a->address = address;
        a->page = page;
        a->command = command;
    }
    store(a, bytes, length);
    return NO_ERROR;
}

static uint8_t write_command(int address, const uint8_t *bytes, int length)
{
    load();
    if (!present(address)) return ADDRESS_NACK;
    if (length < 1) return NO_ERROR;
    int command = bytes[0];
    last_command[address] = command;
    if (command == PAGE && length > 1) {
        selected_page[address] = bytes[1];
    } else if (command == CLEAR_FAULTS) {
        for (int i = 0; i < count; i++)
            if (answers[i].address == address && answers[i].command >= STATUS_FIRST && answers[i].command <= STATUS_LAST)
                memset(answers[i].data, 0, sizeof answers[i].data);
    } else if (command == RESTORE_DEFAULT_ALL || command == RESTORE_USER_ALL || command == RESTORE_FACTORY) {
        restore(address);
    } else if (length > 1 && selected_page[address] == ALL_PAGES) {
        int stored = 0;
        for (int i = 0; i < count; i++)
            if (answers[i].address == address && answers[i].command == command)
                stored = store(&answers[i], bytes, length);
        if (!stored) return store_on_page(address, NO_PAGE, command, bytes, length);
    } else if (length > 1) {
        return store_on_page(address, selected_page[address], command, bytes, length);
    }
    return NO_ERROR;
}

static uint8_t read_command(int address, int command, uint8_t *bytes, int length)
{
    load();
    if (!present(address)) return ADDRESS_NACK;
    struct answer *a = find(address, selected_page[address], command);
    if (!a) return DATA_NACK;
    memset(bytes, 0, length);
    memcpy(bytes, a->data, a->length < length ? a->length : length);
    return NO_ERROR;
}

uint8_t MPUReset(void) { return NO_ERROR; }
uint64_t MPUSBGetDLLVersion(void) { return 0x0001000000000000ULL; }
uint16_t MPUSBGetDeviceVersion(void) { return 0x0100; }
uint16_t MPUGetI2CFrequency(void) { return frequency; }
uint16_t MPUSetI2CFrequency(uint32_t value) { frequency = (uint16_t)value; return frequency; }

uint8_t MPUI2CWrite(uint8_t address, uint16_t byte_count, uint8_t *bytes, uint16_t send_stop)
{
    return write_command(address >> 1, bytes, byte_count);
}

uint8_t MPUI2CRead(uint8_t address, uint16_t byte_count, uint8_t *bytes, uint16_t send_stop)
{
    return read_command(address >> 1, last_command[address >> 1], bytes, byte_count);
}

uint8_t MPUI2CWriteArray(uint8_t address, uint8_t sub_address, uint16_t byte_count, uint8_t *bytes)
{
    uint8_t buffer[MAX_ANSWER + 1] = { sub_address };
    int length = byte_count < MAX_ANSWER ? byte_count : MAX_ANSWER;
    memcpy(buffer + 1, bytes, length);
    return write_command(address >> 1, buffer, length + 1);
}

uint8_t MPUI2CReadArray(uint8_t address, uint8_t sub_address, uint16_t byte_count, uint8_t *bytes)
{
    return read_command(address >> 1, sub_address, bytes, byte_count);
}
