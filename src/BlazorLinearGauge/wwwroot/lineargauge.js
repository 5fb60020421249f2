// Browser side of the linear gauge (SfLinearGauge): measures the gauge element, passes mouse, touch
// and resize events to its [JSInvokable] methods (drag, tooltip, mouse events, resize) and runs
// the pointer and gauge animations the .NET side describes.
// Load after the vendor stand-in script, which creates window.sfBlazor.
(function () {
    'use strict';

    // State of each initialised gauge, by its id.
    const instances = {};

    // Calls a .NET method once the calls before it have finished. A call with a key (pointer
    // moves) replaces a waiting call with the same key, so moves do not pile up.
    function invoke(state, method, args, key) {
        if (!state.dotnet) {
            return;
        }
        if (key && state.waiting[key]) {
            state.waiting[key].args = args;
            return;
        }
        const call = { method: method, args: args };
        if (key) {
            state.waiting[key] = call;
        }
        state.queue = state.queue.then(function () {
            if (key) {
                delete state.waiting[key];
            }
            return state.dotnet.invokeMethodAsync(call.method, ...call.args);
        }).catch(function (error) {
            console.error(error);
        });
    }

    function stateOf(id) {
        if (!instances[id]) {
            instances[id] = { id: id, queue: Promise.resolve(), waiting: {}, dragFlags: [], listeners: [] };
        }
        return instances[id];
    }

    // DomRect as .NET reads it; an element that is not there gives an empty rectangle.
    function bounds(elementOrId) {
        const element = typeof elementOrId === 'string' ? document.getElementById(elementOrId) : elementOrId;
        const box = element ? element.getBoundingClientRect() : { x: 0, y: 0, width: 0, height: 0, left: 0, top: 0 };
        return { x: box.x, y: box.y, width: box.width, height: box.height, left: box.left, top: box.top };
    }

    // Size of the element without the drawn svg, so that a height taken from the content does not
    // grow with every measuring.
    function measure(element) {
        const svg = document.getElementById(element.id + '_svg');
        const display = svg ? svg.style.display : '';
        if (svg) {
            svg.style.display = 'none';
        }
        const box = element.getBoundingClientRect();
        if (svg) {
            svg.style.display = display;
        }
        return { Width: box.width, Height: box.height, IsIE: /MSIE|Trident/.test(navigator.userAgent) };
    }

    // What part of the gauge an element id names: a pointer, a range or the title. Annotations
    // are found among the ancestors.
    function partOf(state, target) {
        const part = { id: null, axis: -1, pointer: -1, range: -1, annotation: -1, kind: null };
        for (let element = target; element && element !== state.element; element = element.parentElement) {
            const id = element.id || '';
            let match;
            if (!part.kind && (match = /_AxisIndex_(\d+)_(Bar|MarkerPointer)_(\d+)$/.exec(id))) {
                Object.assign(part, { id: id, axis: +match[1], pointer: +match[3], kind: 'pointer' });
            } else if (!part.kind && (match = /_AxisIndex_(\d+)_Range_(\d+)$/.exec(id))) {
                Object.assign(part, { id: id, axis: +match[1], range: +match[2], kind: 'range' });
            } else if (!part.kind && /_LinearGaugeTitle$/.test(id)) {
                Object.assign(part, { id: id, axis: 0, kind: 'title' });
            } else if ((match = /_Annotation_?(\d+)$/.exec(id))) {
                part.annotation = +match[1];
            }
        }
        return part;
    }

    function pointOf(e) {
        return e.changedTouches && e.changedTouches.length ? e.changedTouches[0] : e;
    }

    // The element under a mouse or touch point (a touch keeps its start element as target).
    function targetOf(e) {
        const point = pointOf(e);
        return e.type.indexOf('touch') === 0 ? document.elementFromPoint(point.clientX, point.clientY) : e.target;
    }

    // Pointer position relative to the gauge element.
    function relative(state, e) {
        const point = pointOf(e);
        const box = state.element.getBoundingClientRect();
        return { x: point.clientX - box.left, y: point.clientY - box.top };
    }

    function mouseEventArgs(state, e, part) {
        const at = relative(state, e);
        return [at.x, at.y, part.axis, part.pointer, part.range, part.annotation];
    }

    function isDraggable(state, part) {
        return part.kind === 'pointer' && !!(state.dragFlags[part.axis] && state.dragFlags[part.axis][part.pointer]);
    }

    // Asks for the tooltip of a pointer, range or title; over anything else a tooltip shown
    // before is taken away (an empty id does that).
    function tooltip(state, e, part) {
        const point = pointOf(e);
        if (part.kind) {
            const index = part.kind === 'range' ? part.range : Math.max(part.pointer, 0);
            invoke(state, 'TriggerTooltip', [part.id, part.axis, index, point.clientX, point.clientY,
                bounds(state.id + '_svg'), bounds(state.id + '_AxisLine_' + part.axis),
                bounds(state.id + '_MajorTicksLine_' + part.axis), bounds(part.id)], 'tooltip');
            state.tooltipShown = true;
        } else if (state.tooltipShown) {
            invoke(state, 'TriggerTooltip', ['', 0, 0, point.clientX, point.clientY, null, null, null, null], 'tooltip');
            state.tooltipShown = false;
        }
    }

    // Browsers follow a tap with mouse events; the touch handlers have dealt with the tap already.
    function isAfterTouch(state, e) {
        return e.type.indexOf('mouse') === 0 && Date.now() - state.lastTouch < 800;
    }

    function onDown(state, e) {
        if (isAfterTouch(state, e)) {
            return;
        }
        clearTimeout(state.touchTimer);
        const part = partOf(state, targetOf(e));
        invoke(state, 'TriggerMouseDownEvent', mouseEventArgs(state, e, part));
        if (isDraggable(state, part)) {
            state.drag = part;
            if (e.cancelable) {
                e.preventDefault();
            }
            invoke(state, 'TriggerDragStart', [part.axis, part.pointer]);
        }
    }

    function onMove(state, e) {
        if (isAfterTouch(state, e)) {
            return;
        }
        if (state.drag) {
            const at = relative(state, e);
            if (e.cancelable) {
                e.preventDefault();
            }
            invoke(state, 'TriggerDrag', [state.drag.id, state.drag.axis, state.drag.pointer, at.x, at.y], 'drag');
            tooltip(state, e, state.drag);
            return;
        }
        const part = partOf(state, targetOf(e));
        state.element.style.cursor = isDraggable(state, part) ? 'pointer' : '';
        tooltip(state, e, part);
    }

    function endDrag(state, e) {
        if (state.drag) {
            const at = relative(state, e);
            invoke(state, 'TriggerDragEnd', [state.drag.axis, state.drag.pointer, state.id, state.drag.id, at.x, at.y]);
            state.drag = null;
        }
    }

    function onUp(state, e) {
        if (isAfterTouch(state, e)) {
            return;
        }
        endDrag(state, e);
        clearTimeout(state.touchTimer);
        if (e.type === 'touchend') {
            state.lastTouch = Date.now();
            // Touch tooltips are taken away after a moment, as there is no pointer to leave.
            state.touchTimer = setTimeout(function () { tooltip(state, e, partOf(state, null)); }, 1500);
        }
        invoke(state, 'TriggerMouseUpEvent', mouseEventArgs(state, e, partOf(state, targetOf(e))));
    }

    function onLeave(state, e) {
        endDrag(state, e);
        state.tooltipShown = false;
        invoke(state, 'TriggerMouseLeaveEvent', mouseEventArgs(state, e, partOf(state, null)));
    }

    function onResize(state) {
        clearTimeout(state.resizeTimer);
        state.resizeTimer = setTimeout(function () {
            const size = measure(state.element);
            if (size.Width !== state.size.Width || size.Height !== state.size.Height) {
                state.size = size;
                invoke(state, 'TriggerResizeEvent', [size.Width, size.Height]);
            }
        }, 500);
    }

    // ---- Animation ----
    // The settings are AnimationSettings serialised by System.Text.Json, so the names are
    // PascalCase: AnimationId, Duration, PointerValue, PreviousPointerValue, Minimum, Maximum,
    // Delta, RectY, RectHeight, Orientation, IsInversed, ContainerType, ContainerWidth,
    // CornerRadius, PointerType, PointerBoundX/Y/Width/Height.

    // Pixel position of a value along the axis line, as GaugeHelper.ValueToCoefficient places it.
    function valueToPixel(s, value) {
        let coefficient = (value - s.Minimum) / s.Delta;
        const plain = s.ContainerType === 'Thermometer' || !s.IsInversed;
        coefficient = s.Orientation === 'Vertical' ? (plain ? 1 - coefficient : coefficient) : (plain ? coefficient : 1 - coefficient);
        return s.RectY + coefficient * s.RectHeight;
    }

    // Moves every absolute coordinate of an SVG path by dx, dy.
    function translatePath(d, dx, dy) {
        let command = '';
        let index = 0;
        return (d.match(/[a-zA-Z]|-?(?:\d+\.?\d*|\.\d+)(?:e[-+]?\d+)?/g) || []).map(function (token) {
            if (/[a-zA-Z]/.test(token)) {
                command = token;
                index = 0;
                return token;
            }
            let value = parseFloat(token);
            const upper = command.toUpperCase();
            if (command === upper && upper !== 'Z') {
                if (upper === 'H') {
                    value += dx;
                } else if (upper === 'V') {
                    value += dy;
                } else if (upper === 'A') {
                    value += index % 7 === 5 ? dx : index % 7 === 6 ? dy : 0;
                } else {
                    value += index % 2 === 0 ? dx : dy;
                }
            }
            index++;
            return value;
        }).join(' ');
    }

    // Bounds of a bar at a value, as PointerRenderer.CalculateBarBounds gives them.
    function barBounds(s, value) {
        const at = valueToPixel(s, value);
        const min = valueToPixel(s, s.Minimum);
        const plain = s.ContainerType === 'Thermometer' || !s.IsInversed;
        if (s.Orientation === 'Vertical') {
            return { x: s.PointerBoundX, y: plain ? at : min, width: s.PointerBoundWidth, height: Math.abs(min - at) };
        }
        return { x: plain ? min : at, y: s.PointerBoundY, width: Math.abs(at - min), height: s.PointerBoundHeight };
    }

    // Outline of a rounded-rectangle or thermometer bar, as ContainerRenderer.GetBox draws it.
    function barPath(s, box, value) {
        const vertical = s.Orientation === 'Vertical';
        if (s.ContainerType === 'RoundedRectangle') {
            if (!(value > s.Minimum && value <= s.Maximum)) {
                return '';
            }
            const r = s.CornerRadius;
            const x = box.x, y = box.y, w = box.width, h = box.height;
            let endX = x + w - r, endY = y + h - r, startX = x + r, startY = y + r;
            if ((vertical && h !== 0) || (!vertical && w !== 0)) {
                if (startX > x + w / 2) {
                    endX = startX = x + w / 2;
                }
                if (startY > y + h / 2) {
                    endY = startY = y + h / 2;
                }
            }
            return 'M ' + x + ' ' + startY + ' Q ' + x + ' ' + y + ' ' + startX + ' ' + y +
                ' L ' + endX + ' ' + y + ' Q ' + (x + w) + ' ' + y + ' ' + (x + w) + ' ' + startY +
                ' L ' + (x + w) + ' ' + endY + ' Q ' + (x + w) + ' ' + (y + h) + ' ' + endX + ' ' + (y + h) +
                ' L ' + startX + ' ' + (y + h) + ' Q ' + x + ' ' + (y + h) + ' ' + x + ' ' + endY +
                ' L ' + x + ' ' + startY + ' z';
        }
        if (!(value >= s.Minimum && value <= s.Maximum)) {
            return '';
        }
        const thickness = vertical ? box.width : box.height;
        const radius = thickness + thickness / 2 / Math.PI;
        const cap = thickness / 2;
        const bulb = (s.ContainerWidth + s.ContainerWidth / 2 / Math.PI) - radius;
        if (vertical) {
            const bottom = box.y + bulb + box.height;
            const top = box.y + (cap - cap / Math.PI);
            return 'M' + box.x + ' ' + bottom + ' A ' + radius + ' ' + radius + ', 0, 1, 0, ' + (box.x + box.width) + ' ' + bottom +
                ' L ' + (box.x + box.width) + ' ' + top + ' A ' + cap + ' ' + cap + ', 0, 1, 0, ' + box.x + ' ' + top + ' z';
        }
        const start = !s.IsInversed ? box.x - bulb : box.x;
        const end = box.x + box.width - (cap - cap / Math.PI);
        return 'M' + start + ' ' + box.y + ' A ' + radius + ' ' + radius + ', 0, 1, 0, ' + start + ' ' + (box.y + box.height) +
            ' L ' + end + ' ' + (box.y + box.height) + ' A ' + cap + ' ' + cap + ', 0, 1, 0, ' + end + ' ' + box.y + ' z';
    }

    // An animation step for one pointer: draws it at the value reached after the fraction t.
    function pointerStep(s) {
        const element = document.getElementById(s.AnimationId);
        if (!element || !s.Delta) {
            return null;
        }
        const from = s.PreviousPointerValue;
        const to = s.PointerValue;
        // Markers are drawn at the start value; they are moved from the attributes they have now.
        const start = {};
        ['cx', 'cy', 'x', 'y', 'd'].forEach(function (name) {
            start[name] = element.getAttribute(name);
        });
        return {
            duration: s.Duration,
            element: element,
            apply: function (t) {
                const value = from + (to - from) * t;
                if (s.PointerType === 'Bar') {
                    const box = barBounds(s, value);
                    if (element.tagName.toLowerCase() === 'rect') {
                        element.setAttribute('x', box.x);
                        element.setAttribute('y', box.y);
                        element.setAttribute('width', box.width);
                        element.setAttribute('height', box.height);
                    } else {
                        element.setAttribute('d', barPath(s, box, value));
                    }
                    return;
                }
                const shift = valueToPixel(s, value) - valueToPixel(s, from);
                const dx = s.Orientation === 'Vertical' ? 0 : shift;
                const dy = s.Orientation === 'Vertical' ? shift : 0;
                if (start.cx !== null) {
                    element.setAttribute('cx', parseFloat(start.cx) + dx);
                    element.setAttribute('cy', parseFloat(start.cy) + dy);
                } else if (start.d !== null) {
                    element.setAttribute('d', translatePath(start.d, dx, dy));
                } else if (start.x !== null) {
                    element.setAttribute('x', parseFloat(start.x) + dx);
                    element.setAttribute('y', parseFloat(start.y) + dy);
                }
            }
        };
    }

    // An animation step that draws an axis line from its start to its end.
    function axisLineStep(s) {
        const element = document.getElementById(s.AnimationId);
        if (!element || typeof element.getTotalLength !== 'function') {
            return null;
        }
        const length = element.getTotalLength();
        return {
            duration: s.Duration,
            apply: function (t) {
                element.style.strokeDasharray = t < 1 ? length + ' ' + length : '';
                element.style.strokeDashoffset = t < 1 ? String(length * (1 - t)) : '';
            }
        };
    }

    function ease(t) {
        return 1 - Math.pow(1 - t, 3);
    }

    // Runs the steps together, then done. Stopping it calls finish, by default each step at its end.
    function run(state, steps, done, finish) {
        steps = steps.filter(Boolean);
        const begin = performance.now();
        const animation = {
            finish: finish || function () {
                steps.forEach(function (step) { step.apply(1); });
            }
        };
        const frame = function (now) {
            let running = false;
            steps.forEach(function (step) {
                const t = step.duration > 0 ? Math.min(1, (now - begin) / step.duration) : 1;
                step.apply(ease(t));
                running = running || t < 1;
            });
            if (running) {
                animation.frame = requestAnimationFrame(frame);
            } else {
                state.animation = null;
                done();
            }
        };
        state.animation = animation;
        animation.frame = requestAnimationFrame(frame);
    }

    // Stops the running animation and draws its end state.
    function stopAnimation(state) {
        const animation = state.animation;
        if (animation) {
            cancelAnimationFrame(animation.frame);
            state.animation = null;
            animation.finish();
        }
    }

    // Shows pointers that the gauge animation drew hidden.
    function showPointers(id) {
        document.querySelectorAll('[id^="' + id + '_PointersGroup_"], [id^="' + id + '_PointersGroup_"] [id]').forEach(function (element) {
            element.style.visibility = 'visible';
        });
    }

    function showAnnotations(id, t) {
        const group = document.getElementById(id + '_AnnotationGroup');
        if (group) {
            group.style.opacity = String(t);
        }
    }

    window.sfBlazor = window.sfBlazor || {};
    window.sfBlazor.LinearGauge = {
        // Wires the events of the gauge element to dotnetRef and returns its size
        // {Width, Height, IsIE}. size is {height, width} as the parameters give them; style, when
        // given, is the element's inline style to keep.
        initialize: function (element, size, dotnetRef, style, allowAnimation) {
            if (!element || !element.id) {
                return null;
            }
            const state = stateOf(element.id);
            state.dotnet = dotnetRef;
            if (style) {
                element.setAttribute('style', style);
            }
            if (state.element !== element) {
                state.listeners.forEach(function (item) { item[0].removeEventListener(item[1], item[2], item[3]); });
                state.listeners = [];
                state.element = element;
                state.lastTouch = 0;
                const listen = function (target, name, handler, options) {
                    const listener = function (e) { handler(state, e); };
                    target.addEventListener(name, listener, options);
                    state.listeners.push([target, name, listener, options]);
                };
                listen(element, 'mousedown', onDown);
                listen(element, 'mousemove', onMove);
                listen(element, 'mouseup', onUp);
                listen(element, 'mouseleave', onLeave);
                listen(element, 'touchstart', onDown, { passive: false });
                listen(element, 'touchmove', onMove, { passive: false });
                listen(element, 'touchend', onUp);
                listen(window, 'resize', onResize);
            }
            state.size = measure(element);
            return state.size;
        },

        // Remembers which pointers can be dragged: JSON of a list per axis of EnableDrag flags.
        updateCollection: function (id, collection) {
            stateOf(id).dragFlags = collection && collection.enableDragCollection ? JSON.parse(collection.enableDragCollection) : [];
        },

        // {X, Y, Width, Height, Left, Top} of the element with this id in the viewport.
        getElementBounds: function (id) {
            return bounds(id);
        },

        // {Width, Height, IsIE} of the gauge element.
        getElementSize: function (id) {
            const element = document.getElementById(id);
            if (!element) {
                return null;
            }
            const size = measure(element);
            if (instances[id]) {
                instances[id].size = size;
            }
            return size;
        },

        // Moves the pointers from their previous to their new values: JSON list of
        // AnimationSettings under animationSettings. count is the number of pointers in it.
        pointerAnimationProcess: function (id, pointerSettings, count) {
            const state = stateOf(id);
            stopAnimation(state);
            const settings = JSON.parse(pointerSettings.animationSettings || '[]');
            run(state, settings.map(pointerStep), function () {
                invoke(state, 'EndAnimation', []);
            });
        },

        // Gauge animation: draws the axis lines, then shows and moves the pointers, then fades
        // the annotations in; each stage takes duration. It is called once for each axis with
        // the settings of the axes so far, so each call starts over with the longer list.
        animationProcess: function (id, duration, allowAnimation, axisSettings, pointerSettings, count, animationDuration) {
            const state = stateOf(id);
            if (!allowAnimation) {
                return;
            }
            if (state.animation) {
                cancelAnimationFrame(state.animation.frame);
                state.animation = null;
            }
            const axes = JSON.parse(axisSettings.axisAnimation || '[]');
            const pointers = JSON.parse((pointerSettings && pointerSettings.animationSettings) || '[]');
            const axisSteps = axes.map(axisLineStep);
            let pointerSteps = null;
            // Stopping in any stage draws the end state of all of them.
            const finish = function () {
                axisSteps.forEach(function (step) { return step && step.apply(1); });
                showPointers(id);
                (pointerSteps || pointers.map(pointerStep)).forEach(function (step) { return step && step.apply(1); });
                showAnnotations(id, 1);
            };
            run(state, axisSteps, function () {
                showPointers(id);
                pointerSteps = pointers.map(pointerStep);
                run(state, pointerSteps, function () {
                    run(state, [{ duration: duration, apply: function (t) { showAnnotations(id, t); } }], function () {
                        invoke(state, 'EndAnimation', []);
                    }, finish);
                }, finish);
            }, finish);
        },

        // Stops a running animation and draws its end state.
        cancelAnimation: function (id) {
            stopAnimation(stateOf(id));
        },

        // Removes the event wiring.
        dispose: function (id) {
            const state = instances[id];
            if (!state) {
                return;
            }
            if (state.animation) {
                cancelAnimationFrame(state.animation.frame);
            }
            clearTimeout(state.resizeTimer);
            clearTimeout(state.touchTimer);
            state.listeners.forEach(function (item) { item[0].removeEventListener(item[1], item[2], item[3]); });
            delete instances[id];
        }
    };
})();
