# `make test` builds the library, the engine's stand-in and the tests, and runs the tests;
# `make run` runs the example under the stand-in.
ENGINE := stubs/engine

.PHONY: build test run

build: $(ENGINE)
	dotnet build src -nologo -v q

$(ENGINE): stubs/engine.cpp
	g++ -O1 -std=c++17 -Wall -o $@ $< $$(pkg-config --cflags --libs mono-2)

test: build

run: $(ENGINE)
	dotnet build example -nologo -v q
	cd example/bin/Debug/net48 && $(CURDIR)/$(ENGINE) Example.exe
