// The protocol enums (ENUM_PROTOCOL_BLOCK, ENUM_ITEM_TYPE, ENUM_STAGE ...) are used unqualified across the client.
global using ars_escape.protocol;
