# Builds the scripts as Unity builds them for the iOS player, with the stand-ins of stubs/.
MONO = LD_PRELOAD=build/libios.so mono
vpath %.cs example tests

test: build/Tests.exe
	$(MONO) $<

run: build/Example.exe
	$(MONO) $<

build/Assembly-CSharp.dll: src/*.cs stubs/UnityEngine.cs
	mkdir -p build
	mcs -d:UNITY_IPHONE -target:library -out:$@ $^

build/libios.so: stubs/ios.c
	mkdir -p build
	gcc -shared -fPIC -Wall $(shell pkg-config --cflags mono-2) -o $@ $<

build/%.exe: %.cs build/Assembly-CSharp.dll build/libios.so
	mcs -r:build/Assembly-CSharp.dll -out:$@ $<

.PHONY: test run
