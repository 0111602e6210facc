# `make test` builds the library, the engine's stand-in and the tests, and runs the tests inside
# the stand-in; `make run` runs the example under the stand-in.
ENGINE := stubs/engine
NUGET = $(shell dotnet nuget locals global-packages -l | sed 's/^global-packages: //')

.PHONY: test run

test: $(ENGINE)
	dotnet build tests -nologo -v q
	$(ENGINE) $(NUGET)xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/LossScriptsTypes.Tests.dll -noappdomain -parallel none

$(ENGINE): stubs/engine.cpp
	g++ -O1 -std=c++17 -Wall -o $@ $< $$(pkg-config --cflags --libs mono-2)

run: $(ENGINE)
	dotnet build example -nologo -v q
	cd example/bin/Debug/net48 && $(CURDIR)/$(ENGINE) Example.exe
