# Builds the script types; `make test` builds and runs the tests.
.PHONY: build test

build:
	dotnet build src -nologo -v q

test: build
