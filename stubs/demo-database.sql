-- Stand-in for the demo's PostgreSQL database, which the demo server creates and this
-- repository does not hold: only the tables and columns that the program reads, and a few rows.
CREATE TABLE tenants (
    id integer PRIMARY KEY,
    name text NOT NULL,
    domain text NOT NULL
);

CREATE TABLE embedded_terminals (
    device_id text PRIMARY KEY,
    device_name text NOT NULL,
    device_type text NOT NULL,
    tenant_id integer NOT NULL REFERENCES tenants (id)
);

CREATE TABLE embedded_terminal_endpoints (
    tenant_id integer NOT NULL REFERENCES tenants (id),
    endpoint_type text NOT NULL,
    url text NOT NULL,
    PRIMARY KEY (tenant_id, endpoint_type)
);

INSERT INTO tenants VALUES
    (1, 'First tenant', 'first.example.com'),
    (2, 'Second tenant', 'second.example.com');

INSERT INTO embedded_terminals VALUES
    ('XRX-1', 'Xerox printer, floor 1', 'XEROX', 1),
    ('RCH-1', 'Ricoh printer, floor 1', 'RICOH', 1),
    ('XRX-2', 'Xerox printer, floor 2', 'XEROX', 2),
    ('RCH-2', 'Ricoh printer, floor 2', 'RICOH', 2);

INSERT INTO embedded_terminal_endpoints VALUES
    (1, 'XEROX', 'https://first.example.com/terminal/xerox'),
    (1, 'RICOH', 'https://first.example.com/terminal/ricoh'),
    (1, 'HP', 'https://first.example.com/terminal/hp');
