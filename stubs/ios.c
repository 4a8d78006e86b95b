/* Stand-in for the iOS app's native side: the bundle, the device and the ad network's library. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <mono/jit/jit.h>

static char *env(const char *name)
{
	const char *value = getenv(name);
	return strdup(value ? value : "");
}

char *_nsMainBundleGetBundleVersion(void) { return env("CFBundleVersion"); }
char *_nsMainBundleGetBundleIdentifier(void) { return env("CFBundleIdentifier"); }
char *_nsIDFA(void) { return env("IDFA"); }
char *_nsOpenUDID(void) { return env("OpenUDID"); }

static void say(const char *format, ...)
{
	const char *name = getenv("SDK_LOG");
	FILE *f = name ? fopen(name, "a") : stdout;
	va_list args;
	va_start(args, format);
	vfprintf(f, format, args);
	va_end(args);
	if (name) fclose(f); else fflush(f);
}

void _createPublisher(const char *appId, const char *secret) { say("createPublisher %s %s\n", appId, secret); }
void _startSession(void) { say("startSession\n"); }
void _stopSession(void) { say("stopSession\n"); }
void _sendAction(const char *action) { say("sendAction %s\n", action); }
void _setUserId(const char *id) { say("setUserId %s\n", id); }
void _setUserRate(long rate) { say("setUserRate %ld\n", rate); }

typedef struct { char *locationName; int x, y, width, height; } Location;

void _askForBanners(Location *locations, int arrayLen)
{
	for (Location *at = locations; at < locations + arrayLen; at++)
		say("askForBanners %s %d %d %d %d\n", at->locationName, at->x, at->y, at->width, at->height);
}

/* Makes an OfferWallItem of each line of OFFERS_FILE and hands them to AdventizeSDK.OnResponse. */
void _getOffers(void)
{
	MonoDomain *domain = mono_domain_get();
	MonoImage *image = mono_image_loaded("Assembly-CSharp");
	MonoClass *item = mono_class_from_name(image, "", "OfferWallItem");
	MonoMethod *ctor = mono_class_get_method_from_name(item, ".ctor", 13);
	const char *name = getenv("OFFERS_FILE");
	FILE *f = name ? fopen(name, "r") : NULL;
	char line[4096];
	int count = 0;
	while (f && fgets(line, sizeof line, f))
		count++;
	MonoArray *items = mono_array_new(domain, item, count);
	if (f) rewind(f);
	for (int i = 0; i < count && fgets(line, sizeof line, f); i++) {
		void *args[13];
		mono_bool flags[13];
		char *rest = line;
		line[strcspn(line, "\n")] = 0;
		for (int k = 0; k < 13; k++) {
			char *field = strsep(&rest, "\t");
			flags[k] = *field == '1';
			args[k] = k < 10 ? (void *)mono_string_new(domain, field) : &flags[k];
		}
		MonoObject *offer = mono_object_new(domain, item);
		mono_runtime_invoke(ctor, offer, args, NULL);
		mono_array_setref(items, i, offer);
	}
	if (f) fclose(f);
	void *response[] = { items };
	mono_runtime_invoke(mono_class_get_method_from_name(mono_class_from_name(image, "", "AdventizeSDK"), "OnResponse", 1), NULL, response, NULL);
}
