/*
 * Stand-in for the native licence library licensesLib.dll that NetLicenses calls
 * (mapped to liblicensesLib.so by the dllmap in NetLicenses.dll.config).
 * It holds the licence store it is given, as text, and refuses every key: it can
 * verify no signature, so adding a key or an activation reply always answers
 * SignatureBad, no key is ever stored or activated, and no activation code is made.
 */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define SIGNATURE_BAD 15
#define STORE_HEADER "LICENSES1;"
#define DEFAULT_STORE "INITIAL"

typedef struct { char *text; } Store;

static char *copy(const char *s)
{
	char *r = malloc(strlen(s) + 1);
	strcpy(r, s);
	return r;
}

void *create(unsigned short *machineId, unsigned short *devMachineId, unsigned short *licenseServerId)
{
	Store *store = malloc(sizeof(Store));
	store->text = copy(STORE_HEADER);
	*machineId = (unsigned short)gethostid();
	*devMachineId = 0xFFFE;
	*licenseServerId = 0xFFFF;
	return store;
}

void *release(void *self, unsigned int flags)
{
	Store *store = self;
	free(store->text);
	free(store);
	return NULL;
}

void deleteAllKeys(void *self)
{
	Store *store = self;
	if (store == NULL)
		return;
	free(store->text);
	store->text = copy(STORE_HEADER);
}

char *encodeAsString(void *self)
{
	return copy(((Store *)self)->text);
}

/* The registry form of a store string: its bytes in upper-case hex. */
char *encode(const char *s)
{
	size_t i, n = strlen(s);
	char *r = malloc(2 * n + 1);
	for (i = 0; i < n; i++)
	{
		r[2 * i] = "0123456789ABCDEF"[(unsigned char)s[i] >> 4];
		r[2 * i + 1] = "0123456789ABCDEF"[(unsigned char)s[i] & 15];
	}
	r[2 * n] = 0;
	return r;
}

static int hexDigit(char c)
{
	if (c >= '0' && c <= '9') return c - '0';
	if (c >= 'A' && c <= 'F') return c - 'A' + 10;
	return -1;
}

/* Replaces the store with the one an encoded value holds; the default value gives an
   empty store. Answers 0, leaving the store as it was, when the value is corrupt. */
int decode(void *self, const char *value)
{
	Store *store = self;
	size_t i, n = strlen(value);
	char *text;
	if (strcmp(value, DEFAULT_STORE) == 0)
	{
		deleteAllKeys(store);
		return 1;
	}
	if (n % 2 != 0)
		return 0;
	text = malloc(n / 2 + 1);
	for (i = 0; i < n / 2; i++)
	{
		int hi = hexDigit(value[2 * i]), lo = hexDigit(value[2 * i + 1]);
		if (hi < 0 || lo < 0 || (hi == 0 && lo == 0))
			break;
		text[i] = (char)(hi * 16 + lo);
	}
	text[i] = 0;
	if (i < n / 2 || strncmp(text, STORE_HEADER, strlen(STORE_HEADER)) != 0)
	{
		free(text);
		return 0;
	}
	free(store->text);
	store->text = text;
	return 1;
}

int addKey(void *self, const char *key, const char *origin, unsigned short machineId)
{
	return SIGNATURE_BAD;
}

int activate(void *self, const char *reply, const char *whence, unsigned short machineId)
{
	return SIGNATURE_BAD;
}

/* No key verifies, so there is no code to give for one. */
char *generateActivationCode(const char *key, unsigned short machineId)
{
	return NULL;
}

/* The store holds no verified key to list or delete. */
int keyCount(void *self)
{
	return 0;
}

int keyInfo(void *self, int index, void *info)
{
	return 0;
}

int deleteKeysWithPackageId(void *self, unsigned int packageId, int mark)
{
	return 0;
}
